/*
 * Builds a fresh scene for one Boss_dasheng. It adds a camera, the timer and match-screen objects
 * that set their static Instance in Awake, a match of two seats, an inactive fish prefab in the
 * asset table, and the boss's root with its clips and child objects. Host.NewScene runs first,
 * clearing objects, clock, random seed and assets left by any earlier build.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the boss's scene as the Unity editor would.
/// </summary>
public static class BossScene
{
	/// <summary>
	/// The fish type whose prefab the scene holds for Change72.
	/// </summary>
	public const int FishType = 5;

	public static Boss_dasheng Build(Boss_dasheng.BossType type)
	{
		Host.NewScene ();
		// GameServer keeps its events across scenes; clearing them here puts a test's first
		// emitted event at index 0.
		GameServer.events.Clear ();
		// With orthographicSize 5 and aspect 16/9, this camera maps viewport (0.5, 0.5, 10) to
		// world (0, 0, 0).
		new GameObject ("Main Camera").AddComponent<Camera> ().transform.position = new Vector3 (0, 0, -10);
		new GameObject ("TimerController").AddComponent<TimerController> ();
		UI_Match ui = new GameObject ("UI_Match").AddComponent<UI_Match> ();
		ui.redTip = Child (ui.gameObject, "RedTip", false);
		ui.breakTip = Child (ui.gameObject, "BreakTip", false);

		BYMaster master = new GameObject ("BYMaster").AddComponent<BYMaster> ();
		master.mPlayers = new GameObject[2];
		for (int i = 0; i < master.mPlayers.Length; i++) {
			Player player = Child (master.gameObject, "Player" + i, true).AddComponent<Player> ();
			// Seat 0 gets "101" and seat 1 gets "102"; the uid "101" set below makes seat 0 the
			// local user's.
			player.id = (101 + i).ToString ();
			player.kCannon = Child (player.gameObject, "Cannon", true).AddComponent<Cannon> ();
			master.mPlayers [i] = player.gameObject;
		}
		ZentezaUser.Instance.uid = "101";
		ZentezaUser.Instance.player = master.mPlayers [0].GetComponent<Player> ();
		master.self = ZentezaUser.Instance;

		GameObject fish = new GameObject ("fish" + FishType);
		fish.AddComponent<Game_Fish> ();
		fish.transform.localEulerAngles = new Vector3 (0, 0, 30);
		fish.SetActive (false);
		// The key is the path that FishDefine.getFish builds, and it must be set after NewScene,
		// which empties the table.
		Resources.assets ["Fish/fish" + FishType + ".prefab"] = fish;

		GameObject root = new GameObject (type.ToString ());
		root.transform.localScale = Vector3.one * 5;
		root.AddComponent<Animator> ().runtimeAnimatorController = new RuntimeAnimatorController {
			animationClips = new[] { Clip ("twomore", 2), Clip ("shuagun", 2.5f), Clip ("huoyan", 3), Clip ("bamao", 2.64f),
				Clip ("attack1", 2.5f), Clip ("attack2", 3), Clip ("attack3", 2.64f) }
		};
		GameObject body = Child (root, "body", true);
		body.AddComponent<SkinnedMeshRenderer> ().material = new Material { name = type + "_mat" };
		// A GameObject lists its own components before its children's, so getAni returns the
		// root's Animator, not this one.
		body.AddComponent<Animator> ();
		// Awake runs here, before the fields below are set; Start waits for the next Host.Run
		// frame.
		Boss_dasheng boss = root.AddComponent<Boss_dasheng> ();
		boss.bossType = type;
		boss.master = master;
		boss.effect_eye = new[] { Child (root, "effect_eye", false) };
		boss.effect_eye2 = new[] { Child (root, "effect_eye2", false) };
		boss.effect_cudgel = new[] { Child (root, "effect_cudgel", false) };
		boss.effect_mao = Child (root, "effect_mao", false);
		boss.BreakPoint = Child (root, "BreakPoint", true).transform;
		boss.BreakPoint.localPosition = new Vector3 (0, 1, 0);
		return boss;
	}
	/// <summary>
	/// The ids of a server message, as JSON numbers.
	/// </summary>
	public static List<JSONObject> Ids(params int[] ids)
	{
		return ids.Select (id => new JSONObject (id)).ToList ();
	}
	static GameObject Child(GameObject parent, string name, bool active)
	{
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		child.SetActive (active);
		return child;
	}
	static AnimationClip Clip(string name, float length)
	{
		return new AnimationClip { name = name, length = length };
	}
}
