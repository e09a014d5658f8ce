/*
 * A ScriptableObject asset holding a list of entries, each pairing a LAGOSEANIMATIONS value with
 * an animation clip and a playback speed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TorlaVik;

[SerializeField]
public class CharacterAnimations :ScriptableObject
{
	public List<ChunkAnimator> animators=new List<ChunkAnimator>();
}

[Serializable]
public class ChunkAnimator
{

	public LAGOSEANIMATIONS lagosanim;
	public AnimationClip animator;
	public float animationspeed;
}
