/// <summary>
/// PlayMode.
/// </summary>
public enum PLAYMODE{

	/// <summary>
	/// PLAY is 0, so an unset field starts in PLAY.
	/// </summary>
	PLAY,
	PAUSE,
	DEATH,
	NONE

};
