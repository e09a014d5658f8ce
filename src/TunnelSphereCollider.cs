/*
 * MonoBehaviour holding only two private fields: a distance starting at zero and a null GameProp.
 */
using UnityEngine;

public class TunnelSphereCollider : MonoBehaviour {

	private float characterdistance = 0.0f;
	private GameProp closestobstacle = null;
}
