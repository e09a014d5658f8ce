/*
 * Raises the track generator's spawntrack event the first time a Player-tagged object enters this
 * trigger.
 */
using UnityEngine;

public class LevelSpawner : MonoBehaviour
{
    bool isSpawn;

    void OnTriggerEnter(Collider cold)
    {
        if (cold.transform.tag == "Player" && !isSpawn)
        {
            isSpawn = true;
            EventSender.SendEvent(DummyTrackGenerator.instance.spawntrack);
        }
    }
}
