/*
 * Raises the track generator's nexttrackactivator event the first time a Player-tagged object
 * enters this trigger; isSpawn blocks any repeat.
 */
using UnityEngine;

public class NextTrackActivator : MonoBehaviour
{
    bool isSpawn;


    void OnTriggerEnter(Collider cold)
    {
        if (cold.transform.tag == "Player" && !isSpawn)
        {
            isSpawn = true;
            EventSender.SendEvent(DummyTrackGenerator.instance.nexttrackactivator);
        }
    }
}
