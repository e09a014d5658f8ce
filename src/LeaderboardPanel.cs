using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The friends' leaderboard: one row, a copy of rowprefab under content, for each entry sent to
/// chunkaction, in the order given.
/// </summary>
public class LeaderboardPanel : MonoBehaviour {

	public static LeaderboardPanel instance;

	[SerializeField]
	ChunkMono rowprefab;
	[SerializeField]
	Transform content;

	public Action<List<ChunkData>> chunkaction = delegate(List<ChunkData> obj) {
	};

	List<GameObject> rows = new List<GameObject>();

	void Awake()
	{
		instance = this;
		chunkaction += ChunkOperation;
	}

	void ChunkOperation(List<ChunkData> chunks)
	{
		foreach (var row in rows)
			Destroy(row);
		rows.Clear();
		foreach (var chunk in chunks)
		{
			ChunkMono row = Instantiate(rowprefab);
			row.transform.SetParent(content, false);
			rows.Add(row.gameObject);
			EventSender.SendEvent(row.namescorerank, chunk.id, chunk.profilename, chunk.profilescore, chunk.ranknumber.ToString());
		}
	}
}
