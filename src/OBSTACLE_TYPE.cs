/// <summary>
/// OBSTACLE_TYPE.
/// </summary>
public enum OBSTACLE_TYPE
{
	JUMP,	//above obstacles.
	DOWN,   //below or sliding obstacles. 
	/// <summary>
	/// NONE sits third (value 2). An unset field defaults to JUMP.
	/// </summary>
	NONE,
	DOWN_JUMP,
	RIGHT,
	LEFT
}
