/// <summary>
/// POLICE ANIMATION STATE.
/// </summary>
public enum POLICEANIMATIONSTATE
{
	/// <summary>
	/// RUN is 0 and the default. NONE is 5, the last value.
	/// </summary>
	RUN,
	DODGELEFT,
	DIDGERIGHT,
	ATTACK,
	JUMP,
	NONE
}
