/*
 * Asset data that pairs each track name with a list of sound names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundAssigner : ScriptableObject
{
    public List<SoundTrackAssign> soundassigns;
}
[Serializable]
public class SoundTrackAssign
{
    public string trackname;
    public List<string> soundnames;
}
