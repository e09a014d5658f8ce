/*
 * Makes this collider a trigger and decides what happens when the player enters it. The cases are
 * checked in a fixed order: hoverboard gadget, AIRTOGROUND mode, KEYMODE, jetpack gadget, and
 * otherwise a real hit. Each protected case turns off the parent and grandparent colliders, and
 * most of them also clear the gadget. A real hit counts once per obstacle and never while the
 * player is in FLY or HOVERBOARD mode. It saves the profile, raises obstacleaction with obsmode
 * and plays the "button" sound. For DEATH it also stops the player and passes this object to the
 * gameplay screen's revive action. The controller and gadgets are looked up through the Listeners
 * registry on every hit.
 */
using System;
using UnityEngine;
using TorlaVik;

public class ObstacleColliderTrigger : MonoBehaviour
{
    [SerializeField]
    OBSTACLECOLLISIONMODE obsmode;
    bool isSpawn;

    LagosePlayerController lagoscontroller;
    LagosePlayerGadgets lagosegadget;

    void Start()
    {
        // With isTrigger set, the player passes through and OnTriggerEnter fires instead of a
        // physical collision.
        GetComponent<Collider>().isTrigger = true;
        // Only DEATH triggers that have a grandparent are moved. The offset depends on whether the
        // grandparent's name contains "Bus" or "SimpleCar", and the second check wins if it
        // contains both.
        if (transform.parent != null && transform.parent.parent != null && obsmode == OBSTACLECOLLISIONMODE.DEATH)
        {
            if (transform.parent.parent.name.Contains("Bus"))
            {
                transform.localPosition = new Vector3(1.14f, 0f, -5.31f);
            }
            if (transform.parent.parent.name.Contains("SimpleCar"))
            {
                transform.localPosition = new Vector3(1.14f, 0f, -6.29f);
            }
        }

    }


    void OnTriggerEnter(Collider cold)
    {
        if (cold.transform.tag == "Player")
        {
            // Looking these up on each hit picks up a runner that AssignPlayerModel has swapped
            // in.
            lagoscontroller = Listeners.instance.GetTagetClass(Type.GetType("LagosePlayerController")) as LagosePlayerController;
            lagosegadget = Listeners.instance.GetTagetClass(Type.GetType("LagosePlayerGadgets")) as LagosePlayerGadgets;

            // Hoverboard is checked first, so it protects the player whatever the move mode. It
            // also ends the hoverboard: the gadget is cleared, the camera effect shows for one
            // second, the player returns to RUN, and the powerup image is hidden.
            if (lagosegadget.GetLagosegadget == LAGOSEGADGET.HOVERBOARD)
            {
                // These branches require the trigger to have both a parent and a grandparent.
                // Turning their colliders off stops this obstacle from hitting again.
                if (transform.parent.GetComponent<Collider>() != null)
                {
                    transform.parent.GetComponent<Collider>().enabled = false;
                }
                if (transform.parent.parent.GetComponent<Collider>() != null)
                {
                    transform.parent.parent.GetComponent<Collider>().enabled = false;
                }
                EventSender.SendEvent(lagosegadget.lagosegadget, LAGOSEGADGET.NONE);
                EventSender.SendEvent(lagosegadget.offcameragadget, true);
                EventSender.SendEvent(Listeners.instance.currentPlayerScript.playermodeaction, PLAYERMOVEMODE.RUN);
                TorlaVik.GamePlay gameplayobj = TargetsViewer.GetTagetClass(Type.GetType("TorlaVik.GamePlay")) as TorlaVik.GamePlay;
                EventSender.SendEvent(gameplayobj.powerupimageonoff, false);
            }
            else if (lagoscontroller.PlayerMoveMode == PLAYERMOVEMODE.AIRTOGROUND)
            {
                //airtoground mode gives invincibility;
                if (transform.parent.GetComponent<Collider>() != null)
                {
                    transform.parent.GetComponent<Collider>().enabled = false;
                }
                if (transform.parent.parent.GetComponent<Collider>() != null)
                {
                    transform.parent.parent.GetComponent<Collider>().enabled = false;
                }
                // AIRTOGROUND clears the gadget but leaves the move mode as it is and does not
                // touch the camera effect.
                EventSender.SendEvent(lagosegadget.lagosegadget, LAGOSEGADGET.NONE);
            }
            else if (lagoscontroller.PlayerMoveMode == PLAYERMOVEMODE.KEYMODE)
            {
                if (transform.parent.GetComponent<Collider>() != null)
                {
                    transform.parent.GetComponent<Collider>().enabled = false;
                }
                if (transform.parent.parent.GetComponent<Collider>() != null)
                {
                    transform.parent.parent.GetComponent<Collider>().enabled = false;
                }
                EventSender.SendEvent(lagosegadget.lagosegadget, LAGOSEGADGET.NONE);
                // KEYMODE also clears the gadget and flashes the camera effect, but it does not
                // change the move mode.
                EventSender.SendEvent(lagosegadget.offcameragadget, true);
            }
            else if (lagosegadget.GetLagosegadget == LAGOSEGADGET.JETPACK)
            {
                // The jetpack only turns colliders off and keeps the gadget. RAINBOW also shows a
                // jetpack, but because GetLagosegadget reports RAINBOW, it falls through to the
                // hit branch.
                if (transform.parent.GetComponent<Collider>() != null)
                {
                    transform.parent.GetComponent<Collider>().enabled = false;
                }
                if (transform.parent.parent.GetComponent<Collider>() != null)
                {
                    transform.parent.parent.GetComponent<Collider>().enabled = false;
                }
            }
            else
            {
                // isSpawn belongs to this obstacle, so each obstacle counts as a hit only once.
                if (!isSpawn)
                {
                    // A hit while flying or on the hoverboard does nothing and leaves isSpawn
                    // false, so the same obstacle can still count later in another mode.
                    if (lagoscontroller.PlayerMoveMode != PLAYERMOVEMODE.FLY && lagoscontroller.PlayerMoveMode != PLAYERMOVEMODE.HOVERBOARD)
                    {
                        // The profile is saved before any consequence is sent.
                        Listeners.instance.profile.SavePlayerProfile();
                        //send obstacle player and other  consequences.
                        if (transform.parent.GetComponent<Collider>() != null)
                        {
                            transform.parent.GetComponent<Collider>().enabled = false;
                        }
                        if (transform.parent.parent.GetComponent<Collider>() != null)
                        {
                            transform.parent.parent.GetComponent<Collider>().enabled = false;
                        }
                        isSpawn = true;
                        EventSender.SendEvent(Listeners.obstacleaction, obsmode);
                        LagoseSound sound = Listeners.instance.GetTagetClass(Type.GetType("LagoseSound")) as LagoseSound;
                        EventSender.SendEvent<string>(sound.soundstate, "button");
                        if (obsmode == OBSTACLECOLLISIONMODE.DEATH)
                        {
                            EventSender.SendEvent(lagoscontroller.playermodeaction, PLAYERMOVEMODE.NONE);
                            MyDebug.Log("DEATH MODE " + obsmode);
                            Listeners.instance.profile = Listeners.instance.profile.LoadPlayerProfile();
                            lagoscontroller = Listeners.instance.GetTagetClass(Type.GetType("LagosePlayerController")) as LagosePlayerController;
                            TorlaVik.GamePlay obj = TargetsViewer.GetTagetClass(Type.GetType("TorlaVik.GamePlay")) as TorlaVik.GamePlay;
                            // The revive action receives this trigger's game object.
                            EventSender.SendEvent<GameObject>(obj.keyrevivebuttonaction, this.gameObject);
                            EventSender.SendEvent(lagoscontroller.playermodeaction, PLAYERMOVEMODE.NONE);
                        }
                    }
                }
            }
        }
    }

}
