/// <summary>
/// PRIORITY set.
/// </summary>
public enum PRIORITYSET
{
	/// <summary>
	/// There is no NONE member, so an unset field holds LEFT.
	/// </summary>
	LEFT,
	CENTER,
	RIGHT
};
