/// <summary>
/// LANE mode.
/// </summary>
public enum LANEMODE
{
	RIGHT,
	LEFT,
	CENTER,
	/// <summary>
	/// NONE is 3. A default-initialised field holds RIGHT, not NONE.
	/// </summary>
	NONE
};
