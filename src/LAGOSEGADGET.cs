/// <summary>
/// Seven gadget kinds, with NONE as the last value for none.
/// </summary>
public enum LAGOSEGADGET
{
	RAINBOW,
	GOGGLE,
	SHOES,
	JETPACK,
	MAGNET,
	HOVERBOARD,
	BLINK,
	NONE
}
