using UnityEngine;

public class ClosestObstaclestoCamera : MonoBehaviour {
	/// <summary>
	/// Public, so Unity serializes it and it can be set in the Inspector.
	/// </summary>
	public int i=0;
	// Use this for initialization
	void Start () {
	
	}
}
