/*
 * Serializable set of the five police clips that policeAnimationUpdate plays by name.
 */
using UnityEngine;

[System.Serializable]
public class PoliceAnimationClip
{
    public AnimationClip police_run;
    public AnimationClip police_dodge_left;
    public AnimationClip police_dodge_right;
    public AnimationClip police_jump;
    public AnimationClip police_attack;
}
