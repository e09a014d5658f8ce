/// <summary>
/// Four player model slots, PM1 to PM4, plus NONE; selectPlayer moves between them.
/// </summary>
public enum UIMOVEMODE
{
	PM1,
	PM2,
	PM3,
	PM4,
	NONE
}
