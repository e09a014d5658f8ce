/*
 * Shows or hides its obstacle object through the activatoraction delegate and gives each child
 * SoundTrigger a sound name. OnEnable gathers the triggers. Half a second after Awake, a coroutine
 * loads the SoundAssigner asset from Resources, takes the entry matching this object's name, and
 * sends that entry's names in order through EventSender to the triggers at the same index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleActivator : MonoBehaviour {

    [SerializeField]
    private GameObject obstacle;

    public List<SoundTrigger> soundtriggers;

    [SerializeField]
    private SoundAssigner assigner;

    /// <summary>
    /// Starts as an empty lambda so it can be invoked before anything is added. Awake adds
    /// ActivatorAction to it.
    /// </summary>
    public Action<bool> activatoraction = a => { };



    void Awake()
    {
        activatoraction += ActivatorAction;
        StartCoroutine(WaitAndLoadAssignSounds());
    }

	void OnEnable () 
	{

        SoundTriggersOperation();

	}

	void ActivatorAction (bool obj) 
	{
        obstacle.SetActive(obj);
	}
    IEnumerator WaitAndLoadAssignSounds()
    {
        // The wait lets OnEnable, which runs after Awake, fill soundtriggers first.
        yield return new WaitForSeconds(0.5f);
        assigner = Resources.Load<SoundAssigner>("SoundAssigner");

        if (soundtriggers.Count > 0)
        {
            SoundTrackAssign sta = GetSoundTrackAssign(transform.name);

            // This loops over the asset's sound names, so the asset must not list more names than
            // there are child triggers. A missing match leaves sta null, and nothing is assigned.
            for (int i = 0; sta != null && i < sta.soundnames.Count; i++)
            {
                EventSender.SendEvent<string>(soundtriggers[i].passsoudnname, sta.soundnames[i]);
            }
        }
    }
    /// <summary>
    /// The first match wins, and matching is by substring: an entry with track name Rock matches an
    /// object named Rock(Clone), and also one named Rock2.
    /// </summary>
    public SoundTrackAssign GetSoundTrackAssign(string trackname)
    {
        foreach (var item in assigner.soundassigns)
        {
            if (trackname.Contains(item.trackname))
            {
                return item;
            }
        }
        return null;
    }

    void SoundTriggersOperation()
    {
        soundtriggers = new List<SoundTrigger>();
        SoundTrigger[] soundtrigger = gameObject.GetComponentsInChildren<SoundTrigger>();
       
        soundtriggers = new List<SoundTrigger>();
        foreach (var item in soundtrigger)
        {
            soundtriggers.Add(item);
        }
    }
}
