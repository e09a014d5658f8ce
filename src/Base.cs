/*
 * Forces each subclass to supply Start, OnEnable, OnDisable and OnDestroy.
 */
using UnityEngine;


public abstract class Base : MonoBehaviour {
	
	protected abstract void Start();
	
	protected abstract void OnEnable();
	protected abstract void OnDisable();
	protected abstract void OnDestroy();
	
}
