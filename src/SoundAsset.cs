/*
 * Holds the playback settings for one sound. SoundAssets is a ScriptableObject that keeps a list
 * of them as editable, serialized data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public  class SoundAsset

{
	public string statename;

	public AudioClip clip;

	public float volume;

	public bool isloop;

	public bool isPlayOnAwake;

	public float soundpitch;

	public string clipname;

}



[Serializable]
public class SoundAssets: ScriptableObject{


	public List<SoundAsset> soundassets;


}
