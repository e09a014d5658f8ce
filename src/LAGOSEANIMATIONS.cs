/// <summary>
/// Names eighteen character animation states, from idle and running through gadget moves.
/// </summary>
public enum LAGOSEANIMATIONS
{
	IDLE,
	RUN,
	DODGELEFT,
	DODGERIGHT,
	BOARDIDLE,
	BOARDJUMP,
	BOARDLONGJUMP,
	BOARDSTUNT,
	SHOEJUMP,
	MAGNETJUMP,
	JETPACK,
	SLIDE,
	HOVERRIGHT,
	HOVERLEFT,
	HOVERSLIDE,
	HOVERJUMP,
	JUMP,
	SHOERUN
}
