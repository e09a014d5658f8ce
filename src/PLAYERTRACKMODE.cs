/// <summary>
/// Three track positions, right, center and left, plus NONE as the last value.
/// </summary>
public enum PLAYERTRACKMODE{

	RIGHT,
	CENTER,
	LEFT,
	NONE
};
