/*
 * While a camera renders the object, this plays the coin animation and shows its children. When it
 * becomes invisible, it stops the animation and hides every child.
 */
using System;
using UnityEngine;

public class CoinVisibleAnimation : MonoBehaviour
{
	[SerializeField]
	private Animation animation;
	public CoinVisibleAnimation ()
	{
	}

	void OnBecameVisible(){
		animation.enabled = true;
		animation.Play ();
		foreach(Transform child in transform)
		{
			// Children whose names contain pPlane1 are not reactivated here, so once hidden they
			// stay inactive.
			if(!child.name.Contains("pPlane1"))
			{
				child.gameObject.SetActive(true);
			}

		}
	}
	void OnBecameInvisible(){
		animation.enabled = false;
		animation.Stop ();
		foreach(Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}

	}
}
