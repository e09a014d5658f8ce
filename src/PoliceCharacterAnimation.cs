/*
 * Plays the police chaser's clips on request: callers invoke policeanimationaction with a state
 * and a flag marking a short one-off clip. Once such a clip stops playing, LateUpdate sends the
 * chaser back to running.
 */
using UnityEngine;

public class PoliceCharacterAnimation : MonoBehaviour {
	
	public GameObject policecharacter;
	
	public Animation policeanimation;
	
	public AnimationClip policerun;
	public AnimationClip dodgeleft,dodgeright,attackplayer,jumpclip;
	
	private string currentanimationname;
	
	private bool islittleanimation;
	
	public float speed = 1.0f;
	public float setstartpoint = -50;
	
	
	/// <summary>
	/// Starts as an empty delegate so invoking it is always safe before Start adds the handler.
	/// </summary>
	public System.Action<POLICEANIMATIONSTATE,bool> policeanimationaction = delegate(POLICEANIMATIONSTATE arg1, bool arg2) {};
	
	
	void Start () {
		policeanimationaction += PoliceAnimationOperation;
		// Dodge and jump clips play at twice the base speed.
		policeanimation[dodgeleft.name].speed = 2*speed;
		policeanimation [dodgeright.name].speed = 2 * speed;
		policeanimation [jumpclip.name].speed = 2 * speed;
	}
	
	void PoliceAnimationOperation(POLICEANIMATIONSTATE arg1, bool arg2)
	{
		islittleanimation = arg2;
		// Stopping first means only the requested clip plays.
		policeanimation.Stop ();
		AnimationClip aniclip = GetAnimationClipbyState (arg1);
		currentanimationname = aniclip.name;
		policeanimation.Play (aniclip.name);
	}
	
	AnimationClip GetAnimationClipbyState(POLICEANIMATIONSTATE policeanimstate)
	{
		// Any state without its own case falls back to the run clip.
		switch (policeanimstate) {
		case POLICEANIMATIONSTATE.RUN:
			return policerun;
		case POLICEANIMATIONSTATE.ATTACK:
			return attackplayer;
		case POLICEANIMATIONSTATE.DODGELEFT :
			return dodgeleft;
		case POLICEANIMATIONSTATE.DIDGERIGHT :
			return dodgeright;
		case POLICEANIMATIONSTATE.JUMP :
			return jumpclip;
		default:
			return policerun;
		}
	}
	
	
	void AnimationBitCheckOver()
	{
		
		// When the short clip ends it switches back to RUN with the flag false, which ends the
		// polling.
		if (!policeanimation.IsPlaying(currentanimationname))
		{
			islittleanimation = false;
			PoliceAnimationOperation(POLICEANIMATIONSTATE.RUN,false);
		}
	}
	
	/// <summary>
	/// Polls every frame only while a short clip is marked as playing.
	/// </summary>
	void LateUpdate()
	{	
		if (islittleanimation)
			AnimationBitCheckOver ();	
	}
	
	
}
