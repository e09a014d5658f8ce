/*
 * On the first player contact, this trigger sends its configured move mode to the current player
 * script, then adjusts gadgets, UI and speed for that mode. BRIDGE clears the gadget, sends true
 * to the off-camera gadget, hides the power-up image, switches to the run animation and sets speed
 * 10. RUN sets speed 20 and clears the gadget.
 */
using UnityEngine;
using TorlaVik;

public class BridgeTrigger : MonoBehaviour {

  /// <summary>
  /// Latches on the first player contact, so each instance reacts only once.
  /// </summary>
  bool isHit=false;
	public PLAYERMOVEMODE charactermovemode;
	void OnTriggerEnter(Collider cold)
	{
		if (cold.transform.tag == "Player" && !isHit) {
			isHit = true;

			EventSender.SendEvent (Listeners.instance.currentPlayerScript.playermodeaction, charactermovemode);


			if (charactermovemode == PLAYERMOVEMODE.BRIDGE) {

				LagosePlayerGadgets gadgets = Listeners.instance.GetTagetClass (typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
				EventSender.SendEvent (gadgets.lagosegadget, LAGOSEGADGET.NONE);
				EventSender.SendEvent (gadgets.offcameragadget, true);
				TorlaVik.GamePlay gameplay = TargetsViewer.GetTagetClass (typeof(TorlaVik.GamePlay)) as TorlaVik.GamePlay;
				EventSender.SendEvent (gameplay.powerupimageonoff, false);

				LagosePlayerAnimation animation = Listeners.instance.GetTagetClass (typeof(LagosePlayerAnimation)) as LagosePlayerAnimation;
				EventSender.SendEvent (animation.lagosaniimationmode, LAGOSEANIMATIONS.RUN);
				Listeners.instance.currentPlayerScript.setPlayerSpeed (10);
						 
			}
			if (charactermovemode == PLAYERMOVEMODE.RUN) {
				Listeners.instance.currentPlayerScript.setPlayerSpeed (20);
				LagosePlayerGadgets gadgets = Listeners.instance.GetTagetClass (typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
				EventSender.SendEvent (gadgets.lagosegadget, LAGOSEGADGET.NONE);
			}
		}
	}

}
