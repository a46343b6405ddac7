using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The match: its seats, its fish and its messages to the game's server.
/// </summary>
public class BYMaster : MonoBehaviour
{
	/// <summary>
	/// The seats' player objects.
	/// </summary>
	public GameObject[] mPlayers;
	/// <summary>
	/// The local user.
	/// </summary>
	public ZentezaUser self;
	/// <summary>
	/// The fish of the match.
	/// </summary>
	public List<Game_Fish> fishes = new List<Game_Fish> ();

	/// <summary>
	/// The player with that id, or null.
	/// </summary>
	public Player PlayerWithId(string id)
	{
		for (int i = 0, count = mPlayers.Length; i < count; i++) {
			if (mPlayers [i] != null && mPlayers [i].GetComponent<Player> ().id == id) {
				return mPlayers [i].GetComponent<Player> ();
			}
		}
		return null;
	}
	public void AddFish(Game_Fish fish)
	{
		fishes.Add (fish);
	}
	public void SendSkill(string eventName, int skillID)
	{
		JSONObject data = new JSONObject ();
		data.AddField ("skillID", skillID);
		GameServer.Emit (eventName, data);
	}
	/// <summary>
	/// Sends the break to the server; the server here answers nothing, so callback is not called.
	/// </summary>
	public void SendSkillBreak(string eventName, string uid, Action<JSONObject> callback)
	{
		JSONObject data = new JSONObject ();
		data.AddField ("uid", uid);
		GameServer.Emit (eventName, data);
	}
}
