/// <summary>
/// Plain holder for a profile's name, score as text, id and rank number.
/// </summary>
public class ChunkData
{
	public string profilename;
	public string profilescore;
	public string id;
	public int ranknumber;
}
