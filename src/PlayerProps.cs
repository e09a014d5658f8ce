/*
 * Hides the shoe, skate, jetpack, magnet, sunglass and police objects at start; the effect objects
 * and scalerObject are left untouched.
 */
using UnityEngine;

public class PlayerProps : MonoBehaviour {
	
	public PlayerAnimationClip playeranimationclips;
	
	public PoliceAnimationClip policeAnimationClips;
	
	public GameObject JetPackEffect,CoinEffect,ShoesEffect,BoostEffect,ScreenBlinkEffect;
	
	public GameObject RightShoe,LeftShoe,Skate,JetPack,Magnet,SunGlass,PoliceCharacter,scalerObject;

	void Start()
	{


		RightShoe.SetActive(false);
		LeftShoe.SetActive(false);
		Skate.SetActive(false);
		JetPack.SetActive(false);
		Magnet.SetActive(false);
		SunGlass.SetActive(false);
		PoliceCharacter.SetActive(false);
		
	}



}
