/// <summary>
/// Swipe targets in four directions, plus hoverboard, complete and NONE.
/// </summary>
public enum TARGETSWIPEMODE
{
	RIGHT,
	LEFT,
	UP,
	DOWN,
	HOVERBOARD,
	COMPLETE,
	NONE
}
