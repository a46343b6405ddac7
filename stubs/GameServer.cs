// Stand-in for the game's server: it keeps and prints each event that the client emits, with its
// data, and answers nothing.
using System.Collections.Generic;
using UnityEngine;

public static class GameServer
{
	public static List<KeyValuePair<string, JSONObject>> events = new List<KeyValuePair<string, JSONObject>> ();

	public static void Emit(string eventName, JSONObject data)
	{
		events.Add (new KeyValuePair<string, JSONObject> (eventName, data));
		Debug.Log ("server <- " + eventName + " " + data);
	}
}
