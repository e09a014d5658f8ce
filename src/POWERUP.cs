/// <summary>
/// POWERUP.
/// </summary>
public enum POWERUP
{
	/// <summary>
	/// COIN_MAGNET is 0, so an unset POWERUP field holds the magnet, not NONE.
	/// </summary>
	COIN_MAGNET,
	JETPACK,
	SUPER_SHOES,
	MYSTERY_BOX,
	LONG_JUMP,
	HOVERBOARD,
	KEY,
	NONE
};
