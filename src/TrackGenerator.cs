/*
 * Streams track segments along the z axis as the player moves. Each update finds the spawned track
 * closest to the player. While fewer than two indices are recorded, it appends a clone of the next
 * source track 200 units ahead of the last one. Otherwise it destroys the oldest track once it is
 * about 198 units behind. track_index cycles inside a five-track window that starts at
 * tracklowerlimit. The window moves up by five every MAX_TRACKER seconds of play, and the
 * constructor must run first because it creates the starting track.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class TrackGenerator{

	public int tracklowerlimit;
	public float MAX_TRACKER = 200F;
	public float tracktimer;

	/// <summary>
	/// Exclusive top of the five-track window; with tracklowerlimit 5 the indices used are 5 to 9.
	/// </summary>
	public int trackmaximumlimit{
		get{return tracklowerlimit + 5;}
	}

	public void TrackUpdateOperation(GameObject player)
	{
		if (player!=null && GameController.instance.playercontroller!=null)
		{
			this.tracktimer += Time.deltaTime;
			// Every MAX_TRACKER seconds the window moves five tracks up, but only while the next
			// five lie inside the list.
			if (this.tracktimer > this.MAX_TRACKER)
			{
				// The window advances only while five more tracks exist beyond it. With 15 tracks
				// the lower limit goes 0, 5, 10 and then stops, since 20 exceeds 15.
				if (this.tracklowerlimit + 10 <= this._tracks.Count)
				{
					this.tracklowerlimit += 5;
				}
				tracktimer = 0;
			}
			this.currentPlayerTrack = RunnerGame.Utils.getClosestObject(player, this.new_generated_tracks);
			if (this.currentPlayerTrack != null)
			{
				this.GenerateTrackOperation(player.transform.position);
			}
			
		}
	}

	public List<GameObject> _tracks;
	private List<int> generated_tracks;

	public GameObject startTrack;

	public const float MAX_LIMIT = 2F;

	private float z_diff;

	private float first_object_distance;

	public const float MAX_DISTANCE_Z_AXIS = 200F;

	public bool is_trackplaced;

	private GameObject currentPlayerTrack;

	public int track_index;

	/// <summary>
	/// Records the initial index, points track_index at the one after it and clones the starting
	/// track as the first spawned entry. The scene must contain an object named AllTracks for the
	/// parenting step.
	/// </summary>
	public TrackGenerator(int initial_track_index,List<GameObject> inbuild_tracks,Vector3 _instantiate_position,GameObject initialtrack) 
	{
		this.tracklowerlimit = 0;
		this.generated_tracks = new List<int>();
		this.generated_tracks.Add(initial_track_index);
        _tracks = inbuild_tracks;
        track_index = initial_track_index;
		this.track_index++;
		this.new_generated_tracks = new List<GameObject> ();
		this.startTrack = MonoBehaviour.Instantiate(initialtrack, initialtrack.transform.position,initialtrack.transform.rotation) as GameObject;
        new_generated_tracks.Add (startTrack);
		this.startTrack.SetActive (true);
		this.startTrack.transform.parent = GameObject.Find ("AllTracks").transform;
	}

	public void GenerateTrackOperation(Vector3 player_position)
	{
		if (currentPlayerTrack != null) {
			// generated_tracks pairs one-to-one with new_generated_tracks, so this branch keeps at
			// most one track queued beyond the current one.
			if (this.generated_tracks.Count < 2f) {
				if (track_index == _tracks.Count) {
					track_index = 0;
				}
				this.z_diff = Mathf.Abs (this.currentPlayerTrack.gameObject.transform.position.z - player_position.z);
				// Spawning waits until the player is more than 20 units along z from the closest
				// track's origin.
				this.is_trackplaced = z_diff > 20f;
				if (z_diff > 20F) {
					this.generated_tracks.Add (track_index);
					this.SetTrackbyIndex (track_index);
					this.track_index++;
					// Wraps back to the window start. With tracklowerlimit 5 the limit is 10, so
					// after spawning 9 the index becomes 10 and resets to 5.
					if (track_index > trackmaximumlimit-1) {
						track_index = tracklowerlimit;
					}
				}
			} else if (new_generated_tracks.Count > 0) {
				this.first_object_distance = Mathf.Abs (this.new_generated_tracks[0].transform.position.z - player_position.z);
				// The oldest track is removed at index 0 of both lists together so the two stay
				// aligned.
				if (this.first_object_distance > 198F) {
					if (this.new_generated_tracks[0].activeSelf) {
						UnityEngine.Object.Destroy (this.new_generated_tracks[0].gameObject);
					}
					this.new_generated_tracks.RemoveAt (0);
					this.generated_tracks.RemoveAt (0);
				}
			}
		}
 	}

	public List<GameObject> new_generated_tracks = new List<GameObject>();
	int local_track;
	int show_currrent_track_index;

	public void SetTrackbyIndex(int currrent_track_index)
	{
		show_currrent_track_index = currrent_track_index;
        // Index 0 and out-of-range values both fall through to the else branch and spawn
        // _tracks[0], also resetting track_index to 0.
        if (currrent_track_index>0 && currrent_track_index<(_tracks.Count)) {
            local_track = currrent_track_index;
        } else {
			local_track = _tracks.Count;
			currrent_track_index = 0;
			track_index = 0;
        }
		// Each new track is placed exactly 200 units along z past the last spawned track, without
		// rotation.
		GameObject _track = ((GameObject) MonoBehaviour.Instantiate(this._tracks[currrent_track_index], new_generated_tracks[new_generated_tracks.Count-1].transform.position + new Vector3(0F, 0F, 200F), Quaternion.identity));
		this.new_generated_tracks.Add(_track.gameObject);
		_track.SetActive (true);
		_track.transform.parent = GameObject.Find ("AllTracks").transform;
	}

	public void ClearAllTracks()
	{
		// Resets the window and index, and destroys every spawned track object still present.
		tracklowerlimit = 0;
		track_index = 0;
		for (int i = 0; i < this.new_generated_tracks.Count; i++)
		{
			if (this.new_generated_tracks[i] != null)
			{
				UnityEngine.Object.Destroy(this.new_generated_tracks[i].gameObject);
			}
		}
	}

}
