/// <summary>
/// POLICE animations.
/// </summary>
public enum POLICEANIMATIONS
{
	/// <summary>
	/// POLICE_RUN_ANIMATION is 0 and the default. NONE is 5, the last value.
	/// </summary>
	POLICE_RUN_ANIMATION,
	POLICE_LEFT_ANIMATION,
	POLICE_RIGHT_ANIMATION,
	POLICE_JUMP_ANIMATION, 
	POLICE_ATTACK_ANIMATION,
	NONE
}
