/*
 * Drives the legacy Animation components of the player and, once one is chosen, of a police
 * character, from the animation modes stored on PlayerController. The constructor finds the
 * player's Animation on player_controller's transform and sets clip speeds, and
 * PoliceCharacterChoose does the same for the police object. PlayerAnimationUpdate plays the clip
 * for the current player mode by name, stopping all others and playing a sound for some modes. It
 * then calls policeAnimationUpdate, which does the same for the police mode. Nothing is played
 * while a mode is NONE.
 */
using UnityEngine;

public class PlayerAnimationController
{
    private PlayerController player_controller;
    private PlayerAnimationClip playeranimation;
    private AnimationState playeranimationstate;
    public Animation animationtransform;

    public Animation policeAnimationTransform;
    public GameObject police;
    private PoliceAnimationClip policeanimation;


    /// <summary>
    /// Takes the PlayerController whose player_controller transform carries the Animation, and
    /// keeps the clip set for later name lookups.
    /// </summary>
    public PlayerAnimationController(PlayerController player, PlayerAnimationClip _animations)
    {
        player_controller = player;
        playeranimation = _animations;
        animationtransform = player_controller.player_controller.transform.GetComponent<Animation>();
        foreach (AnimationState state in animationtransform)
        {
            // Every clip runs at 1.2 times speed. Any clip whose name contains Slide, matched
            // case-sensitively, runs at 2.0, so a clip named Run_Slide gets 2.0.
            state.speed = 1.2f;
            if (state.clip.name.Contains("Slide"))
            {
                state.speed = 2.0f;
            }
        }
    }

    /// <summary>
    /// Reads the police mode from the player controller, not from this class.
    /// </summary>
    public bool isPoliceAnimationSet
    {
        get { if (player_controller.policeanimationmode == POLICEANIMATIONS.NONE) { return false; } else { return true; } }
    }

    /// <summary>
    /// Must be called before policeAnimationUpdate meets a mode other than NONE, because
    /// policeAnimationTransform and policeanimation are set here.
    /// </summary>
    public void PoliceCharacterChoose(GameObject _police, PoliceAnimationClip _policeanimations)
    {

        police = _police;
        policeanimation = _policeanimations;
        policeAnimationTransform = _police.transform.GetComponent<Animation>();
        // Sets the police clip speeds.
        foreach (AnimationState state in policeAnimationTransform)
        {
            state.speed = 1.2f;
            if (state.clip.name.Contains("Slide"))
            {
                state.speed = 2.0f;
            }
        }

    }

    public bool isPlayAnimationSet
    {
        get { if (player_controller.playeranimationmode == PLAYERANIMATIONS.NONE) { return false; } else { return true; } }

    }




    /// <summary>
    /// Returns at once for NONE. Every other listed mode plays its police clip with
    /// PlayMode.StopAll, which ends any other police clip.
    /// </summary>
    public void policeAnimationUpdate()
    {
        if (!isPoliceAnimationSet)
        {
            return;
        }

        switch (player_controller.policeanimationmode)
        {
            case POLICEANIMATIONS.POLICE_RUN_ANIMATION:
                {
                    policeAnimationTransform.Play(policeanimation.police_run.name, PlayMode.StopAll);
                    break;
                }
            case POLICEANIMATIONS.POLICE_LEFT_ANIMATION:
                {
                    policeAnimationTransform.Play(policeanimation.police_dodge_left.name, PlayMode.StopAll);
                    break;
                }
            case POLICEANIMATIONS.POLICE_RIGHT_ANIMATION:
                {
                    policeAnimationTransform.Play(policeanimation.police_dodge_right.name, PlayMode.StopAll);
                    break;
                }
            case POLICEANIMATIONS.POLICE_JUMP_ANIMATION:
                {
                    policeAnimationTransform.Play(policeanimation.police_jump.name, PlayMode.StopAll);
                    break;
                }
            case POLICEANIMATIONS.POLICE_ATTACK_ANIMATION:
                {
                    policeAnimationTransform.Play(policeanimation.police_attack.name, PlayMode.StopAll);
                    break;
                }
            case POLICEANIMATIONS.NONE:
                break;
            default:
                break;
        }
    }
    public void PlayerAnimationUpdate()
    {
        // This early return also skips the police update at the end, so the police keep their last
        // clip while the player mode is NONE.
        if (!isPlayAnimationSet)
        {
            return;
        }
        switch (player_controller.playeranimationmode)
        {
            case PLAYERANIMATIONS.RUN_ANIMATION:
                {
                    animationtransform.Play(playeranimation.run.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.JUMP_ANIMATION:
                {
                    // The sound plays on every call made while the mode is JUMP_ANIMATION, and the
                    // same holds for the dodge and slide sounds.
                    SoundScript.instance.PlayJumpSound();
                    animationtransform.Play(playeranimation.jump.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.LEFT_ANIMATION:
                {
                    SoundScript.instance.PlayRunLeftSound();
                    animationtransform.Play(playeranimation.left_dodge.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.RIGHT_ANIMATION:
                {
                    SoundScript.instance.PlayRunRightSound();
                    animationtransform.Play(playeranimation.right_dodge.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.SLIDE_ANIMATION:
                {
                    SoundScript.instance.PlaySlideSound();
                    animationtransform.Play(playeranimation.slide.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.JUMP_MAGNET_ANIMATION:
                {
                    animationtransform.Play(playeranimation.jump_magnet.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.RUN_MAGNET:
                {
                    animationtransform.Play(playeranimation.run_magnet.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.LEFT_MAGNET_ANIMATION:
                {
                    animationtransform.Play(playeranimation.left_magnet.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.RIGHT_MAGNET_ANIMATION:
                {
                    animationtransform.Play(playeranimation.right_magnet.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.SLIDE_MAGNET_ANIMAATION:
                {
                    animationtransform.Play(playeranimation.slide_magnet.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.RUN_SHOE_ANIMATION:
                {
                    animationtransform.Play(playeranimation.run_shoe.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.LEFT_SHOE_ANIMATION:
                {
                    animationtransform.Play(playeranimation.left_shoe.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.RIGHT_SHOE_ANIMATION:
                {
                    animationtransform.Play(playeranimation.right_shoe.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.JUMP_SHOE_ANIMATION:
                {
                    animationtransform.Play(playeranimation.jump_shoe.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.BOARD_POSE_IDLE:
                {
                    animationtransform.Play(playeranimation.board_pos_idle.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.BOARD_POSE_JUMP:
                {
                    animationtransform.Play(playeranimation.board_pos_jump.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.BOARD_POSE_STUNT:
                {
                    animationtransform.Play(playeranimation.board_pos_stunt.name, PlayMode.StopAll);
                    break;
                }
            case PLAYERANIMATIONS.JET_PACK_ANIMATION:
                {
                    animationtransform.Play(playeranimation.jet_pack.name, PlayMode.StopAll);
                    break;
                }
            // DEATH_ANIMATION plays nothing here, but the police update below still runs.
            case PLAYERANIMATIONS.DEATH_ANIMATION:
                break;
            case PLAYERANIMATIONS.NONE:
                break;
            default:
                break;
        }

        policeAnimationUpdate();
    }



    public void PlayOneTimeFlyAnimation()
    {
        // Blends into the jet pack clip over 0.1 seconds while fading out the other clips, rather
        // than the hard switch used in PlayerAnimationUpdate.
        animationtransform.CrossFade(playeranimation.jet_pack.name, 0.1f, PlayMode.StopAll);
    }
    public void PlayDeathAnimation()
    {

    }
    public void StopAllAnimation()
    {
        // Stops only the player's clips and leaves the police Animation running.
        animationtransform.Stop();
    }

}
