/*
 * Shows and hides the player's powerup props and a camera effect, driven by two delegates that
 * other scripts invoke. Awake subscribes GadgetShow to lagosegadget. Start collects the seven prop
 * objects into allgadgets, hides them, and then subscribes OffLagoseGadget to offcameragadget.
 * GadgetShow records the chosen gadget, hides every prop, starts a one-second timer that switches
 * the camera effect off, and turns on the objects for that gadget. PowerupTimer is a serializable
 * holder of per-powerup times with a multiplier that defaults to 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TorlaVik;

[Serializable]
public class PowerupTimer
{
    public float JetpackTime;
    public float HoverboarTime;
    public float MagnetTime;
    public float ShoesTime;
    public float airgroundtimer;
    public float MultiplierFactor = 1.0f;
}

public class LagosePlayerGadgets : MonoBehaviour
{
    [SerializeField]
    GameObject airrainbow;
    [SerializeField]
    GameObject specs;
    [SerializeField]
    GameObject leftshoe;
    [SerializeField]
    GameObject rightshoe;
    [SerializeField]
    GameObject magnet;
    [SerializeField]
    GameObject jetpack;

    [SerializeField]
    GameObject hoverboard;

    [SerializeField]
    GameObject cameraeffect;

    List<GameObject> allgadgets = new List<GameObject>();

    [SerializeField]
    List<GameObject> blinkingObjects = new List<GameObject>();

    LAGOSEGADGET curentGadget = LAGOSEGADGET.NONE;
    public LAGOSEGADGET GetLagosegadget { get { return curentGadget; } }

    /// <summary>
    /// Both delegates start as empty lambdas, so invoking them before anything subscribes does
    /// nothing instead of throwing.
    /// </summary>
    public Action<LAGOSEGADGET> lagosegadget = (LAGOSEGADGET lagoseobj) => { };
    public Action<bool> offcameragadget = (bool lagoseobj) => { };


    void Awake()
    {
        // This is subscribed in Awake but allgadgets is filled only in Start, so a gadget shown
        // before Start has its props hidden again when Start runs OffAllGadgets.
        lagosegadget += GadgetShow;
    }

	// Use this for initialization
	void Start ()
    {
        AddAllGadget();
        OffAllGadgets();
        offcameragadget += OffLagoseGadget;
	}

    /// <summary>
    /// cameraeffect and blinkingObjects are not in this list, so OffAllGadgets never hides them;
    /// the camera effect is switched off only by WaitAndDeactivateEffect or OffLagoseGadget.
    /// </summary>
    void AddAllGadget()
    {
        
        allgadgets.Add(airrainbow);
        allgadgets.Add(specs);
        allgadgets.Add(leftshoe);
        allgadgets.Add(rightshoe);
        allgadgets.Add(magnet);
        allgadgets.Add(jetpack);
        allgadgets.Add(hoverboard);
    }

    void OffAllGadgets()
    {

        foreach (var gad in allgadgets)
        {
            gad.SetActive(false);
        }
    }

    void GadgetShow(LAGOSEGADGET obj)
    {
        curentGadget = obj;
        OffAllGadgets();

        // This starts for every gadget, NONE included, and each call adds its own coroutine. If
        // HOVERBOARD is shown at t=0 and again at t=0.5, the effect goes off at t=1.0, half a
        // second after the second call.
        StartCoroutine("WaitAndDeactivateEffect");
        switch (obj)
        {
            // RAINBOW and JETPACK turn on the same three objects.
            case LAGOSEGADGET.RAINBOW:
                cameraeffect.SetActive(true);
                jetpack.SetActive(true);
                airrainbow.SetActive(true);
                break;

            case LAGOSEGADGET.JETPACK:
                cameraeffect.SetActive(true);
                jetpack.SetActive(true);
                airrainbow.SetActive(true);
                break;

            case LAGOSEGADGET.GOGGLE:
                specs.SetActive(true);
                break;

            case LAGOSEGADGET.SHOES:
				rightshoe.SetActive(true);
                leftshoe.SetActive(true);
                break;


            case LAGOSEGADGET.MAGNET:
                magnet.SetActive(true);
                break;


            case LAGOSEGADGET.HOVERBOARD:
                cameraeffect.SetActive(true);
                hoverboard.SetActive(true);
                break;


            case LAGOSEGADGET.BLINK:
                foreach (var blinkobj in blinkingObjects)
                {
                    blinkobj.SetActive(false);
                }
                StartCoroutine("WaitAndActivateBlink");
                break;


            case LAGOSEGADGET.NONE:
                OffAllGadgets();
                break;
        }
    }

    IEnumerator WaitAndActivateBlink()
    {
        yield return new WaitForSeconds(0.35f);
        foreach (var blinkobj in blinkingObjects)
        {
            blinkobj.SetActive(true);
        }
    }


    IEnumerator WaitAndDeactivateEffect()
    {
        yield return new WaitForSeconds(1.0f);
        cameraeffect.SetActive(false);
    }

    /// <summary>
    /// With true, the effect is shown and then hidden one second later. With false, it is hidden at
    /// once, and the coroutine hides it again.
    /// </summary>
    void OffLagoseGadget(bool obj)
    {
        cameraeffect.SetActive(obj);
        StartCoroutine("WaitAndDeactivateEffect");
    }
}
