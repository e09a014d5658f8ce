/*
 * Serializable set of player clips. PlayerAnimationController plays each one by its name, picked
 * from the player's animation mode, and the magnet, shoe, board and jet-pack variants are separate
 * clips.
 */
using UnityEngine;

[System.Serializable]
public class PlayerAnimationClip
{
    public AnimationClip run;
    public AnimationClip jump;
    public AnimationClip right_dodge;
    public AnimationClip left_dodge;
    public AnimationClip slide;
    public AnimationClip run_magnet;
    public AnimationClip left_magnet;
    public AnimationClip right_magnet;
    public AnimationClip jump_magnet;
    public AnimationClip slide_magnet;
    public AnimationClip run_shoe;
    public AnimationClip jump_shoe;
    public AnimationClip right_shoe;
    public AnimationClip left_shoe;
    public AnimationClip board_pos_idle;
    public AnimationClip board_pos_jump;
    public AnimationClip board_pos_stunt;
    public AnimationClip jet_pack;
    public AnimationClip death;
}
