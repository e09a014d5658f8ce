using UnityEngine;

/// <summary>
/// Game settings.
/// </summary>
public class GameSettings:MonoBehaviour
{
	/// <summary>
	/// The time scale.
	/// </summary>
	[SerializeField]private float TimeScale=0.9f;
	/// <summary>
	/// The delta time.
	/// </summary>
	[SerializeField]private float DeltaTime=0.05f;
	/// <summary>
	/// The targetframerate.
	/// </summary>
	[SerializeField]private int targetframerate=120;

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{
		//Set Game Settings
		Time.timeScale=TimeScale;		
        // Keeps the screen awake during play, because the device gets no touch input while the
        // runner plays on its own.
        Screen.sleepTimeout=SleepTimeout.NeverSleep;

		// Unity may cap this value, depending on the platform and vsync settings.
		Application.targetFrameRate=targetframerate;
	}
}
