/// <summary>
/// SWIPE zone..
/// </summary>
public enum SWIPEZONE
{
	LEFT,
	RIGHT,
	UP,
	DOWN,
	/// <summary>
	/// An ordinary enum value (4), not a null reference.
	/// </summary>
	NULL
};
