/*
 * Destroys any object entering this trigger whose name contains one of the listed words.
 */
using UnityEngine;

public class RemoveBacks : MonoBehaviour {

	void OnTriggerEnter(Collider cold){

		// Contains is case-sensitive, so "Opentruck" needs its own entry beside "Truck", and "car"
		// does not match "Car".
		if (cold.transform.name.Contains ("Bus")
		    || cold.transform.name.Contains ("bigup")
		    || cold.transform.name.Contains ("down")
		    || cold.transform.name.Contains ("OilTruck")
		    || cold.transform.name.Contains ("Opentruck")
		    || cold.transform.name.Contains ("Police")
		    || cold.transform.name.Contains ("smalldown")
		    || cold.transform.name.Contains ("smallup")
		    || cold.transform.name.Contains ("Truck")
		    || cold.transform.name.Contains ("Van")
		    || cold.transform.name.Contains ("car")
		    || cold.transform.name.Contains ("Coin")) {
			Destroy(cold.gameObject);
		}

	}
}
