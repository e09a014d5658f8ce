using System.Linq;


/// <summary>
/// NONE is 0, so unset fields default to NONE.
/// </summary>
public enum OBSTACLECOLLISIONMODE
{
	NONE,
	MOVERIGHT,	//it will take character to right slide if collided front else left slide if collided from the right.
	MOVELEFT,   //it will take character to left  slide if collided front else left slide if collided from the left.
	DEATH
}
