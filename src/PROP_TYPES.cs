/// <summary>
/// PROP_TYPE.
/// </summary>
public enum PROP_TYPES
{
	/// <summary>
	/// OBSTACLE is 0 and the default. NONE is 2.
	/// </summary>
	OBSTACLE,
	POWERUP,
	NONE
};
