/*
 * On the first player contact, this fires the coin-collector event, plays the "coin" sound state
 * and destroys the coin object.
 */
using UnityEngine;
using TorlaVik;

public class CoinCollider : MonoBehaviour {
	[SerializeField]
	private OBSTACLECOLLISIONMODE obsmode;
	/// <summary>
	/// Destroy takes effect only at the end of the frame, so this flag blocks a second trigger in
	/// the meantime.
	/// </summary>
	private bool isSpawn=false;
	PropCollider propc;
	void OnTriggerEnter(Collider cold)
	{

			if (cold.transform.tag == "Player" && !isSpawn) {
			isSpawn=true;

			EventSender.SendEvent (Listeners.CoinCollector);
			LagoseSound soundaction = Listeners.instance.GetTagetClass(typeof (LagoseSound)) as LagoseSound;
			EventSender.SendEvent (soundaction.soundstate,"coin");
			Destroy (this.gameObject);

		}
	}
}
