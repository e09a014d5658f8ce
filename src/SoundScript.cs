/*
 * Plays the runner's sound effects, with one AudioSource per clip. Start publishes the static
 * instance, builds all sources on this object and starts the run sound; other code then calls the
 * Play methods. Only the run source loops.
 */
using UnityEngine;

public class SoundScript : Base {
		
	public AudioClip playerRun;
	public AudioClip playerfly;
	public AudioClip powerUpCollision;
	public AudioClip PoliceSiren;
	public AudioClip obstacleCollision;
	public AudioClip coinCollision;
	public AudioClip playerJump;
	public AudioClip playerSlide;
	public AudioClip playerLeftRun;
	public AudioClip playerRightRun;

	public AudioSource playerRightRunSource;
	public AudioSource playerLeftRunSource;
	public AudioSource playerRunSource;
	public AudioSource playerflySource;
	public AudioSource powerUpCollisionSource;
	public AudioSource PoliceSirenSource;
	public AudioSource obstacleCollisionSource;
	public AudioSource coinCollisionSource;
	public AudioSource playerJumpSource;
	public AudioSource playerSlideSource;
	public static SoundScript instance;

	protected override void Start()
    {
		instance=this;
	
			// Each call adds a new AudioSource component, so any source assigned to these public
			// fields beforehand is replaced.
			playerRunSource=getAudioSource (true,playerRun);
			playerflySource=getAudioSource (false,playerfly);
			playerJumpSource=getAudioSource (false,playerJump);

			powerUpCollisionSource=getAudioSource (false,powerUpCollision);
			PoliceSirenSource=getAudioSource (false,PoliceSiren);
			obstacleCollisionSource=getAudioSource (false,obstacleCollision);
			coinCollisionSource=getAudioSource (false,coinCollision);
			playerSlideSource=getAudioSource (false,playerSlide);
			playerRightRunSource=getAudioSource (false,playerRightRun);
			playerLeftRunSource=getAudioSource (false,playerLeftRun);
			PlayRunSound (true);
    }

    AudioSource getAudioSource(bool isloop,AudioClip clip)
    {
      AudioSource source  = gameObject.AddComponent<AudioSource>();
      source.clip = clip;
      // playOnAwake is off, so no clip sounds until its Play method runs.
      source.playOnAwake = false;
      source.loop = isloop;
        return source;
    }

    public void PlayRunSound(bool isRunning)
	{
		// Play() restarts the looping clip from its start, and the pitch is set to 1.67 each time.
		if (isRunning) {
			playerRunSource.Play();
			if(playerRunSource.mute)
			{
				playerRunSource.mute=false;
			}
			playerRunSource.pitch=1.67f;
		} else {
			// Stopping only mutes: the loop keeps playing silently until the next
			// PlayRunSound(true) restarts it.
			playerRunSource.mute=true;
		}
	}
	
	public void PlayJumpSound()
	{
		playerJumpSource.Play ();
	}

	public void PlaySlideSound()
	{
		playerSlideSource.Play ();
	}
	
	public void PlayObstacleCollisionSound()
	{
		obstacleCollisionSource.Play ();
	}
	
	public void PlayPowerUpCollisionSound()
	{
		powerUpCollisionSource.Play ();
	}
	
	public void PlayflySound(bool isflying)
	{
		// False does nothing here; stopFlySound is the way to stop this clip.
		if (isflying) {
			playerflySource.Play ();
		}
	}
	
	public void PlayPoliceSirenSound()
	{
		PoliceSirenSource.Play ();
	}
	
	/// <summary>
	/// Play() on a source that is already sounding restarts it, so rapid coin pickups cut each
	/// other off rather than overlap.
	/// </summary>
	public void PlayCoinCollisionSound()
	{
		coinCollisionSource.Play ();
	}

	public void PlayRunLeftSound()
	{
		playerLeftRunSource.Play ();
	}

	public void PlayRunRightSound(){
		playerRightRunSource.Play ();
	}
	
	public  void stopFlySound()
	{
		playerflySource.Stop ();
	}

    protected override  void OnEnable()
    {
             
    }

    protected override  void OnDisable()
    {
    }

	 protected override void OnDestroy()
     {
     }
}
