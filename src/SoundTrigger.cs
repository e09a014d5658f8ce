/*
 * Plays a named sound state when a Player-tagged collider first enters this trigger, by sending
 * the name to the LagoseSound found in Start. Later entries do nothing, and passsoudnname can
 * replace the name at runtime.
 */
using UnityEngine;
using System;

public class SoundTrigger : MonoBehaviour {
	[SerializeField]
	private string soundstatename;

	private LagoseSound sound;

	private bool isplayerhit;


	#region Listener Events

	public Action<string> passsoudnname = delegate(string obj) {

	};

	#endregion


	void Awake()
	{
		passsoudnname += PassSound;
	}

	void Start()
	{
		sound = Listeners.instance.GetTagetClass(typeof(LagoseSound)) as LagoseSound;	
	}

	private void PassSound(string obj) {
		soundstatename = obj;
	}


	void OnTriggerEnter(Collider cold)
	{

		if(cold.transform.tag == "Player" && !isplayerhit) {
			isplayerhit = true;	
			if(!string.IsNullOrEmpty(soundstatename))
			{
				
				EventSender.SendEvent<string>(sound.soundstate,soundstatename);
			}
			else
			{
				MyDebug.Log("Empty Sound State Name");
			}

		}
	}


}
