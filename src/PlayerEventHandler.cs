/*
 * A single callback that receives an integer coin amount as its event.
 */
using UnityEngine;

public interface PlayerEventHandler
{
	void IncrementCoinEvent (int coin);
	
}
