/*
 * Turns a press on a mute toggle into an on/off event for LagoseSound. Whether music or sound
 * effects are switched depends on the object's name containing "Music" or "Sound". The value sent
 * is the toggle's isOn read at pointer down. The other handlers are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

//Toggle Button for mute and unmute
public class ToggleButton : MonoBehaviour,IEventSystemHandler, ISelectHandler, IDeselectHandler, IPointerDownHandler ,IUpdateSelectedHandler{


	[SerializeField]
	Toggle tog;

	void Start(){

		tog = GetComponent<Toggle> ();

	}

	#region IEventSystemHandler implementation

	public void OnSelect (BaseEventData eventData)
	{
		
	}

	public void OnDeselect (BaseEventData eventData)
	{

	}

	public void OnPointerDown (PointerEventData eventData)
	{

		LagoseSound sound = Listeners.instance.GetTagetClass (Type.GetType ("LagoseSound")) as LagoseSound;
		MyDebug.Log ("Sound Object Name " + transform.name);

		if (!tog.isOn) {

			// A name containing neither word sends nothing.
			if(gameObject.name.Contains("Music")) {
			
				EventSender.SendEvent<bool> (sound.musiconoff, false);

			} else if (gameObject.name.Contains("Sound")) {
			
			  EventSender.SendEvent<bool> (sound.sfxonoff, false);
			
			}
            			
		} else {

			
			if(gameObject.name.Contains("Music")) {
				
				EventSender.SendEvent<bool> (sound.musiconoff, true);
				
			} else if (gameObject.name.Contains("Sound")) {
				
				EventSender.SendEvent<bool> (sound.sfxonoff, true);
				
			}

		}

	}

	public void OnUpdateSelected (BaseEventData eventData)
	{
		
	}

	#endregion
}
