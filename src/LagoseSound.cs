/*
 * Creates one AudioSource on this object for each entry in soundassets and then plays, mutes or
 * stops those sources by matching substrings of their clip names. Awake wires the public delegates
 * to the handlers, so other scripts trigger sounds by invoking soundstate, musiconoff, sfxonoff,
 * soundsoff or partysoundaction. A clip whose name contains "background" counts as music, and
 * every other clip counts as a sound effect. Start builds the sources and then unmutes both
 * groups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LagoseSound : MonoBehaviour
{
    public SoundAssets soundassets;
    public List<AudioSource> audiosources = new List<AudioSource>();
    bool issfxoff;

    /// <summary>
    /// The delegates start empty, so invoking one before Awake subscribes does nothing.
    /// </summary>
    public Action<string> soundstate = (string soundobj) => { };
    public Action<bool> musiconoff = (bool toggleobj) => { };
    public Action<bool> sfxonoff = (bool toggleobj) => { };
    public Action<bool> partysoundaction = (bool toggleobj) => { };
    public Action soundsoff = () => { };

    void Awake()
    {
        soundstate += SoundPlayOperation;
        musiconoff += MusicOnOff;
        sfxonoff += SfxOnOff;
        soundsoff += StopSounds;
        partysoundaction += PlayPartySound;
    }

    // Use this for initialization
    void Start()
    {
        AddAudioSources();
        // Passing false sets mute to false, so music and effects are both audible at start.
        MusicOnOff(false);
        SfxOnOff(false);
    }

    void AddAudioSources()
    {
        foreach (var soundasset in soundassets.soundassets)
        {
            // Sources are added in soundassets order, and getAudio returns the first match in that
            // order.
            var audiosource = gameObject.AddComponent<AudioSource>();
            audiosource.playOnAwake = soundasset.isPlayOnAwake;
            audiosource.clip = soundasset.clip;
            audiosource.volume = soundasset.volume;
			audiosource.loop = soundasset.isloop;
			audiosource.pitch = soundasset.soundpitch;
            if (audiosource.playOnAwake)
            {
                audiosource.Play();
            }
            audiosources.Add(audiosource);

        }
    }

	public AudioSource getAudio(string statename)
    {
        foreach (var audiosrc in audiosources)
        {
            // This is a substring test, so "button" matches any clip whose name contains "button",
            // and the earliest such source wins. A source with no clip throws here.
            if (audiosrc.clip.name.Contains(statename))
            {
                return audiosrc;
            }
        }
        return null;
    }

    void SoundPlayOperation(string statename)
    {
        AudioSource auds = getAudio(statename);
        if (auds != null)
        {
            auds.Play();
        }
    }

    void MusicOnOff(bool obj)
    {
        foreach (var audiosrc in audiosources)
        {
            if (audiosrc.clip.name.Contains("background"))
            {
                // The flag is the mute value itself: true silences the music and false restores
                // it.
                audiosrc.mute = obj;
            }
        }
    }

    void SfxOnOff(bool obj)
    {
        MyDebug.Log("Sfx On Off " + obj);
        foreach (var audiosrc in audiosources)
        {
            if (!audiosrc.clip.name.Contains("background"))
            {
                audiosrc.mute = obj;
            }
        }
    }

    void StopSounds()
    {
        foreach (var audiosrc in audiosources)
        {
            // Music sources keep playing; only effect sources are stopped.
            if (!audiosrc.clip.name.Contains("background"))
            {
                audiosrc.Stop();
            }
        }
    }

    void PlayPartySound(bool isPartySoug)
    {
        foreach (var audiosrc in audiosources)
        {
            // Party clips are not named as music, so SfxOnOff mutes them and StopSounds stops them
            // too.
            if (audiosrc.clip.name.Contains("party"))
            {
                if (isPartySoug)
                {
                    audiosrc.Play();
                }
                else
                {
                    audiosrc.Stop();
                }
            }
        }
    }
}
