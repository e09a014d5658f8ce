/// <summary>
/// PLAYERMOVEMODE.
/// </summary>
public enum PLAYERMOVEMODE
{
	/// <summary>
	/// RUN is 0, the value of any field not explicitly set.
	/// </summary>
	RUN,  //Normal mode...
	HOVERBOARD, //power-up mode.
	FLY,   //in-case of jetpack power-up.(use LongJump method for this)
	SNEAKERPEAK,   //in-case of SHOES power-up.(use LongJump method for this)
	MAGNET,	
	DEATH,
	AIRTOGROUND,
	KEYMODE,
	BRIDGE,
	ESCAPE,
	NONE
};
