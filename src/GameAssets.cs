/*
 * Holds prefabs and the coin parent assigned in the scene, reached through a static instance.
 */
using UnityEngine;
using System.Collections.Generic;
public class GameAssets : MonoBehaviour {
	
	
	public static GameAssets instance;
	
	
	public Transform MysteryBox;
	
	
	public List<GameObject> vehicleprefabs;
	public GameObject coinparent;
	public GameObject opentruck;
	public GameObject keyprefab;
	void Awake()
	{
		// Whichever GameAssets runs Awake last becomes the shared instance.
		instance = this;
	}
	
}
