/*
 * A collectible pickup. Start looks up the runner controller, gadgets and GamePlay view, and a
 * mystery box removes itself at once if one was already collected. On player contact it hides
 * itself when the runner flies, broadcasts its powerup kind once, applies that powerup's effects
 * through events on the looked-up objects, plays the button sound and destroys itself.
 */
using UnityEngine;

public class PropCollider : MonoBehaviour {
	
	public POWERUP powerupmode;
	
	/// <summary>
	/// Guards against several trigger hits arriving before the deferred Destroy takes effect.
	/// </summary>
	private bool isSpawn;
	
	/// <summary>
	/// The first PropCollider on this object; its powerupmode picks which effect PowerupOperation
	/// applies.
	/// </summary>
	private PropCollider propc;
	
	private LagosePlayerController lagoscontroller;
	
	private LagosePlayerGadgets lagosgadgets;
	
	/// <summary>
	/// Serialized, but replaced by the lookup in Start.
	/// </summary>
	[SerializeField]
	TorlaVik.GamePlay gp;
	
	private LagoseSound sound;
	
	void OnEnable()
	{
		propc = GetComponent<PropCollider> ();
	}
	
	void Start () {

		lagoscontroller = Listeners.instance.GetTagetClass (typeof(LagosePlayerController)) as LagosePlayerController;
		lagosgadgets = Listeners.instance.GetTagetClass (typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
		gp = TargetsViewer.GetTagetClass (typeof(TorlaVik.GamePlay)) as TorlaVik.GamePlay;

		
		// Needs lagoscontroller, so it must follow the lookups above.
		if (powerupmode == POWERUP.MYSTERY_BOX && lagoscontroller.IsPlayerMysteryCollected) {
			Destroy (this.gameObject);
		}
	}
	
	void OnTriggerEnter(Collider cold)
	{
		if (cold.transform.tag == "Player") {
			if (lagoscontroller.PlayerMoveMode == PLAYERMOVEMODE.FLY) {
				// While flying the collider and all children are switched off; the pickup is still
				// applied below.
				GetComponent<Collider> ().enabled = false;
				
				foreach (Transform tr in transform) {
					tr.gameObject.SetActive (false);
				}
			}
			if (!isSpawn) {
				isSpawn = true;
				// The kind is broadcast for every pickup, including NONE, while effects run only
				// for other kinds.
				EventSender.SendEvent (Listeners.powerupevent, powerupmode);
				
				if (propc != null && propc.powerupmode != POWERUP.NONE) {
					PowerupOperation (propc.powerupmode);
				}
				
				sound = Listeners.instance.GetTagetClass (typeof(LagoseSound)) as LagoseSound;
				// This sound plays on every pickup, after any powerup-specific sound.
				EventSender.SendEvent (sound.soundstate, "button");
				
				Destroy (this.gameObject);
				
			}
		}
	}
	/// <summary>
	/// Powerups the operation.
	/// </summary>
	/// <param name="pwp">Powerup.</param>
	void PowerupOperation(POWERUP pwp)
	{
		MyDebug.Log ("" + pwp);
		// Magnet, jetpack and both shoe kinds each set the runner's move mode, gadget, animation,
		// sound and the on-screen powerup image and name; LONG_JUMP and SUPER_SHOES do exactly the
		// same, and HOVERBOARD does nothing.
		switch (pwp) {
		case POWERUP.COIN_MAGNET:
			EventSender.SendEvent<PLAYERMOVEMODE> (lagoscontroller.playermodeaction, PLAYERMOVEMODE.MAGNET);
			EventSender.SendEvent<LAGOSEGADGET> (lagosgadgets.lagosegadget, LAGOSEGADGET.MAGNET);
			
			LagosePlayerAnimation lagosanim1 = Listeners.instance.GetTagetClass(typeof(LagosePlayerAnimation)) as LagosePlayerAnimation;
			// The magnet keeps the run animation; only the move mode and gadget change.
			EventSender.SendEvent<LAGOSEANIMATIONS>(lagosanim1.lagosaniimationmode,LAGOSEANIMATIONS.RUN);
			
			sound = Listeners.instance.GetTagetClass(typeof(LagoseSound)) as LagoseSound;
			EventSender.SendEvent(sound.soundstate,"powerup");
			
			EventSender.SendEvent<bool>(gp.powerupimageonoff,true);
			EventSender.SendEvent<string>(gp.powerupname,"magnet");
			
			break;
		case POWERUP.HOVERBOARD:
			break;
		case POWERUP.JETPACK:
			EventSender.SendEvent<PLAYERMOVEMODE>(lagoscontroller.playermodeaction,PLAYERMOVEMODE.FLY);
			EventSender.SendEvent<LAGOSEGADGET>(lagosgadgets.lagosegadget,LAGOSEGADGET.JETPACK);
			
			LagosePlayerAnimation lagosanimations = Listeners.instance.GetTagetClass(typeof(LagosePlayerAnimation)) as LagosePlayerAnimation;
			EventSender.SendEvent<LAGOSEANIMATIONS>(lagosanimations.lagosaniimationmode,LAGOSEANIMATIONS.JETPACK);
			
			sound = Listeners.instance.GetTagetClass(typeof(LagoseSound)) as LagoseSound;
			EventSender.SendEvent(sound.soundstate,"jetpack");
			
			EventSender.SendEvent<bool>(gp.powerupimageonoff,true);
			EventSender.SendEvent<string>(gp.powerupname,"jetpack");
			
			
			break;
		case POWERUP.LONG_JUMP:
			
			EventSender.SendEvent<PLAYERMOVEMODE>(lagoscontroller.playermodeaction,PLAYERMOVEMODE.SNEAKERPEAK);
			EventSender.SendEvent<LAGOSEGADGET>(lagosgadgets.lagosegadget,LAGOSEGADGET.SHOES);
			
			LagosePlayerAnimation lagosanima = Listeners.instance.GetTagetClass(typeof(LagosePlayerAnimation)) as LagosePlayerAnimation;
			// The shoe animation is requested with true, unlike the single-argument events of the
			// other kinds.
			EventSender.SendEvent<LAGOSEANIMATIONS,bool>(lagosanima.supershoesanimationchecker,LAGOSEANIMATIONS.SHOEJUMP,true);
			
			sound = Listeners.instance.GetTagetClass(typeof(LagoseSound)) as LagoseSound;
			EventSender.SendEvent(sound.soundstate,"powerup");
			
			EventSender.SendEvent<bool>(gp.powerupimageonoff,true);
			EventSender.SendEvent<string>(gp.powerupname,"shoes");
			
			break;
		case POWERUP.MYSTERY_BOX:
			sound = Listeners.instance.GetTagetClass(typeof(LagoseSound)) as LagoseSound;
			EventSender.SendEvent(sound.soundstate,"powerup");
			EventSender.SendEvent<bool>(lagoscontroller.isMysteryBoxCollected, true);
			
			// Also recorded on gameplaypoints, in addition to the event above.
			lagoscontroller.gameplaypoints.MysteryCollected = true;
			break;
		case POWERUP.SUPER_SHOES:
			
			EventSender.SendEvent<PLAYERMOVEMODE>(lagoscontroller.playermodeaction,PLAYERMOVEMODE.SNEAKERPEAK);
			EventSender.SendEvent<LAGOSEGADGET>(lagosgadgets.lagosegadget,LAGOSEGADGET.SHOES);
			
			LagosePlayerAnimation lagosanime = Listeners.instance.GetTagetClass(typeof(LagosePlayerAnimation)) as LagosePlayerAnimation;
			EventSender.SendEvent<LAGOSEANIMATIONS,bool>(lagosanime.supershoesanimationchecker,LAGOSEANIMATIONS.SHOEJUMP,true);
			
			sound = Listeners.instance.GetTagetClass(typeof(LagoseSound)) as LagoseSound;
			EventSender.SendEvent(sound.soundstate,"powerup");
			
			EventSender.SendEvent<bool>(gp.powerupimageonoff,true);
			EventSender.SendEvent<string>(gp.powerupname,"shoes");
			
			
			break;
		case POWERUP.KEY:
			Listeners.instance.profile.playerKeys++;
			Listeners.instance.profile.SavePlayerProfile ();
			// The reload replaces the shared profile object, so fields SavePlayerProfile does not
			// write, such as highscore, return to defaults, and the float score loses its
			// fraction.
			Listeners.instance.profile = Listeners.instance.profile.LoadPlayerProfile ();
			break;
		}
	}

}
