/// <summary>
/// COIN DRAW_MODE .
/// </summary>
public enum COIN_DRAW_MODE
{
	LINEAR,  		//it sets the path in a straight line.
	RIGHT_LINEAR,	// it sets the path to right side of the obstacle 
	LEFT_LINEAR,	// it sets the path to left side of the obstacle
	RIGHT_ARC,		//it sets the path in a curved line .
	LEFT_ARC,		//it sets the path in a curved line and towards the left side
	CENTER_ARC,		//it sets the path in the middle of Arc .
	TOP_RIGHT,      // Toward Right 
	TOP_LEFT,		// Toward Left
	/// <summary>
	/// TOP_CENTER is 8 and TOP_THREE is 9. Unity stores enum fields by number, so keep the member
	/// order.
	/// </summary>
	TOP_CENTER,
	TOP_THREE,
	RIGHT_ZIG_ZAG,  // ZIG ZAG Toward Right
	LEFT_ZIG_ZAG,   // ZIG ZAG Toward Left
	CENTER_ZIG_ZAG  // ZIG ZAG Toward Center 
 };
