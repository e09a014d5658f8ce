/*
 * Streams track pieces forward along z, keeping at most two live pieces in generatedtracks and
 * placing each new one MAX_z beyond the last. Start sets the singleton and binds the public
 * actions to private handlers, so other code spawns, resets, enables the tutorial and activates
 * obstacles by invoking those actions. TrackTimer is meant to run every frame: it adds up play
 * time and, every MAX_TRACKER seconds, raises tracklowerlimit by five, which moves the five-prefab
 * group that currenttrackindex cycles through.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Dummy track generator.
/// </summary>
public class DummyTrackGenerator : MonoBehaviour
{	
	#region Track Generation Parameters
	[SerializeField]private List<GameObject>trackprefabs;
	[SerializeField]private GameObject startTrack;	
	[SerializeField]private float MAX_TRACKER=200;
	[SerializeField]private GameObject levelSpawner;
	[SerializeField]private float MAX_z=200;
	private int trackchecker;	
	[SerializeField]private float tracktimer;
	public int tracklowerlimit;
	[SerializeField]private List<GameObject>generatedtracks=new List<GameObject>();
	private float zdiff;
	private GameObject levelspawobject;	
	#endregion

	#region Actions
	public System.Action tutorialaction=delegate{};
	public System.Action spawntrack=delegate{};
	public System.Action setStart=delegate{};
	public System.Action nexttrackactivator=delegate{};

	#endregion

	#region Trackgenerate Property

	/// <summary>
	/// Exclusive end of the current group: a lower limit of 5 gives 10, so indices 5 to 9 are used.
	/// </summary>
	public int trackmaximumlimit
	{
		get
		{
			return tracklowerlimit+5;
		}
	}
	#endregion

	#region Singleton And currentTrack
	public static DummyTrackGenerator instance;
	private GameObject newtrack;
	public int currenttrackindex;
	#endregion

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{
		instance=this;
		spawntrack+=SpawnTrack;
		generatedtracks.Add(startTrack);		
		setStart+=SetStartTrack;
		nexttrackactivator+=NextTrackActivatorOperation;
		tutorialaction+=TutorialActionDo;
	}

	private void TutorialActionDo()
	{
		// Index 0 is the oldest live piece, which is the start track until SpawnTrack first
		// removes it.
		TrackController tc=generatedtracks[0].gameObject.GetComponentInChildren<TrackController>();
		tc.SetTutorialMode();
	}

	private void NextTrackActivatorOperation()
	{
		// Index 1 is the piece ahead; the checks cover a one-entry list, a destroyed object or a
		// missing ObstacleActivator.
		if(generatedtracks.Count>1 && generatedtracks[1]!=null && generatedtracks[1].gameObject.GetComponent<ObstacleActivator>()!=null)
		{
			EventSender.SendEvent<bool>(generatedtracks[1].gameObject.GetComponent<ObstacleActivator>().activatoraction,true);
		}
	}

	private void SetStartTrack()
	{
		foreach (GameObject gm in generatedtracks)
		{
			Destroy (gm);
		}
		generatedtracks.Clear ();
		// The start track is recreated from prefab 0 at a fixed origin, and the group, track index,
		// timer and spawn counter are reset.
		startTrack=(GameObject)Instantiate(trackprefabs[0],new Vector3(-3.9f,6.66f,000),Quaternion.identity);
		generatedtracks.Add(startTrack);
		tracklowerlimit=0;
		currenttrackindex=0;
		tracktimer=0;
		trackchecker=0;
	}

	/// <summary>
	/// Tracks the timer.
	/// </summary>
	public void TrackTimer()
	{
		if(Listeners.instance.currentPlayerScript.PlayerMoveMode!=PLAYERMOVEMODE.DEATH && Listeners.instance.currentPlayerScript.PlayerMoveMode!=PLAYERMOVEMODE.NONE)
		{
			tracktimer+=Time.deltaTime;
			// From index 98 on, the timer is capped at 0.96 of MAX_TRACKER (192 by default), so it
			// never exceeds MAX_TRACKER and the group stops advancing.
			if(tracktimer>0.96f*MAX_TRACKER && currenttrackindex>=98)
			{
				#region BOSS END MAX TIMER
				tracktimer=0.96f*MAX_TRACKER;

				#endregion
			}


			if(tracktimer>MAX_TRACKER)
			{				
                // A group only advances while the next five prefabs lie inside the list, so the index
                // range never runs off the prefab list.
                if(tracklowerlimit+10<=trackprefabs.Count)
				{					
					tracklowerlimit+=5;
					// The group number goes to the profile plus one, and only if it raises the
					// stored value: a lower limit of 10 gives val 2 and stores 3.
					int val=tracklowerlimit/5;
                    Debug.Log("GetMap Value "+val);                    
                    if(val+1>PlayerProfile.GetMapValue())
                    {
						PlayerProfile.SetMapValue(val+1);
                    }
				}
				tracktimer=0;
			}

		}
		
	}

	/// <summary>
	/// Spawns the track.
	/// </summary>
	private void SpawnTrack()
	{
		// With two live pieces, the oldest is removed first, so the count is back at two and the
		// second branch below is skipped.
		if(generatedtracks.Count==2)
		{
			Destroy(generatedtracks[0]);
			generatedtracks.RemoveAt(0);
			newtrack=(GameObject)Instantiate(trackprefabs[currenttrackindex],generatedtracks[generatedtracks.Count-1].transform.position+new Vector3(0,0,MAX_z),Quaternion.identity);
			generatedtracks.Add(newtrack);
			newtrack.isStatic=true;
			currenttrackindex++;


			// Past index 98, while the timer is under 0.95 of MAX_TRACKER (190 by default),
			// spawning loops back to prefab 95.
			if(currenttrackindex>98 && tracktimer<MAX_TRACKER*0.95f)
			{
				#region BOSS END RESET
				currenttrackindex=95;
				#endregion
			}

			// Wrap example: group 0 to 4, index 4 becomes 5 and goes back to 0, then to 1 after
			// the first spawn, so prefab 0 (the start track) is not reused.
			if(currenttrackindex>trackmaximumlimit-1)
			{				
				currenttrackindex=tracklowerlimit;

				if(trackchecker>0 && currenttrackindex==0)
				{
					currenttrackindex=1;
				}
			}
			trackchecker++;
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();


		}
		if(generatedtracks.Count<2)
		{
			// This branch increments before instantiating, so the first spawn after a reset uses
			// prefab 1, not the start track's prefab 0.
			currenttrackindex++;
			newtrack=(GameObject)Instantiate(trackprefabs[currenttrackindex],generatedtracks[generatedtracks.Count-1].transform.position+new Vector3(0,0,MAX_z),Quaternion.identity);
			newtrack.isStatic=true;
			generatedtracks.Add(newtrack);

			if(currenttrackindex>trackmaximumlimit-1)
			{				
				currenttrackindex=tracklowerlimit;

				if(trackchecker>0 && currenttrackindex==0)
				{
					currenttrackindex=1;
				}
			}
			trackchecker++;
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
		}
	}




}
