using UnityEngine;


public abstract class Viewer : MonoBehaviour {

	// Object, that need to disable on start
	[SerializeField]
	protected GameObject hideObject;

	// Whether this target need to disable on start
	[SerializeField]
	protected bool isHideObject;

	/// <summary>
	/// Subclasses overriding Awake must call this base or hideObject stays unset until first Show
	/// or Hide.
	/// </summary>
	protected virtual void Awake()
	{
		CheckToHide();
	}

	protected virtual void OnDestroy()
	{
		
	}

	protected void CheckToHide()
	{
		// Hide object may be removed, so need to add current GameObject to hide
		if (hideObject == null)
		{
			hideObject = this.gameObject;
		}
	}
}
