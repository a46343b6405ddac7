/*
 * xUnit tests that build a fresh scene for each check through BossScene.Build and drive a
 * Boss_dasheng directly. They read results from GameServer's recorded events, Console text (sound
 * and vibrate lines), tip and effect activeSelf, cannon pause flags, positions and the match's
 * fish list. Begin sends Console to the test's StringWriter, so Count and Played search everything
 * logged since the test began, over both boss types when a test calls Begin twice. Frames are 0.02
 * s long, so each deadline is checked once just before and once just after.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using BossType = Boss_dasheng.BossType;
using BreakState = Boss_dasheng.SkillBreakState;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The boss's skills, weak point, voice lines and leaving, each from a new scene that the example
/// builds. The engine stand-in is static, so the tests run one at a time.
/// </summary>
public class BossTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each log starts empty.
	/// </summary>
	StringWriter log = new StringWriter ();
	Boss_dasheng boss;

	void Begin(BossType type)
	{
		Console.SetOut (log);
		boss = BossScene.Build (type);
		Host.Run (0.02f);
		boss.initStart ();
	}
	int Count(string text)
	{
		// Split yields one more part than there are matches: "a b a" split on "a" gives three
		// parts, a count of 2.
		return log.ToString ().Split (text).Length - 1;
	}
	bool Played(string sound)
	{
		// The trailing space keeps "sound_nmw_attack1" from matching "sound_nmw_attack1_1".
		return Count ("sound " + sound + " ") > 0;
	}
	string Event(int i)
	{
		return GameServer.events [i].Key + " " + GameServer.events [i].Value;
	}
	Cannon CannonOf(int seat)
	{
		return boss.master.mPlayers [seat].GetComponent<Player> ().kCannon;
	}
	/// <summary>
	/// The latest copy of that prefab under the boss.
	/// </summary>
	GameObject Spawned(string prefab)
	{
		// Copies are named prefab + "(Clone)", and Last throws when none exists.
		return boss.GetComponentsInChildren<Transform> ().Last (t => t.name == prefab + "(Clone)").gameObject;
	}
	Boss_dasheng[] Clones()
	{
		// Destroyed clones stay in the list but compare equal to null; the Change72 fish is left
		// out by its type.
		return boss.master.fishes.OfType<Boss_dasheng> ().ToArray ();
	}

	[Fact]
	public void InitStartTakesTheEffectsOfTheBossType()
	{
		Begin (BossType.DASHENG);
		boss.skill_2 ();
		Assert.Equal (1, Spawned ("ds_gunzi").transform.localScale.y, 3);
		Begin (BossType.NIUMOWANG);
		boss.skill_2 ();
		Assert.Equal (5 / 3f, Spawned ("niugongji1").transform.localScale.y, 3);
	}

	[Fact]
	public void TriggerSkillSendsTheSkillAndShowsTheRedTip()
	{
		Begin (BossType.DASHENG);
		boss.TriggerSkill (3);
		Assert.Equal ("skill_start {\"skillID\":3}", Event (0));
		GameObject tip = UI_Match.Instance.redTip;
		// The red tip is still shown at 1.4 s and hidden by 1.6 s.
		Host.Run (1.4f);
		Assert.True (tip.activeSelf);
		Host.Run (0.2f);
		Assert.False (tip.activeSelf);
		boss.master = null;
		boss.TriggerSkill (3);
		Assert.Single (GameServer.events);
	}

	[Fact]
	public void TheBreakWindowOpensAtTheBreakPointAndClosesAfterItsTime()
	{
		Begin (BossType.DASHENG);
		boss.TriggerBreak (1);
		Assert.Equal ("open_baodian {\"uid\":\"101\"}", Event (0));
		boss.OpenBreak (true, 2);
		GameObject tip = UI_Match.Instance.breakTip;
		Assert.Equal (BreakState.OPEN, boss.BreakState);
		Assert.True (tip.activeSelf);
		Assert.Equal (boss.BreakPoint.position, tip.transform.position);
		// The 2 s window is still open at 1.9 s and closed by 2.1 s.
		Host.Run (1.9f);
		Assert.Equal (BreakState.OPEN, boss.BreakState);
		Host.Run (0.2f);
		Assert.Equal (BreakState.CLOSE, boss.BreakState);
		// Without a break point, the tip goes to the boss's own position.
		boss.BreakPoint = null;
		boss.OpenBreak (true, 2);
		Assert.Equal (boss.transform.position, tip.transform.position);
		boss.OpenBreak (false);
		Assert.False (tip.activeSelf);
	}

	[Fact]
	public void ABreakStopsTheSkillAndCancelsTheNextOne()
	{
		Begin (BossType.DASHENG);
		boss.skill_3 ();
		GameObject fireeye = Spawned ("ds_fireeye");
		Host.Run (1);
		boss.OpenBreak (true, 2);
		boss.SkillBreaked ();
		Animator ani = boss.getAni ();
		Assert.Equal (BreakState.BREAKED, boss.BreakState);
		// shouji is set by the break and cleared on the next frame.
		Assert.True (ani.GetBool ("shouji"));
		Assert.False (fireeye.activeSelf || boss.effect_eye [0].activeSelf);
		Host.Run (0.02f);
		Assert.False (ani.GetBool ("shouji"));
		Assert.True (Played ("sound_ds_shouji"));
		// Past the window's end the break holds, and cancels one skill.
		Host.Run (2.5f);
		Assert.Equal (BreakState.BREAKED, boss.BreakState);
		// While the boss is breaked, TriggerBreak sends nothing and the first TriggerSkill is
		// dropped; the second one is sent.
		boss.TriggerBreak (1);
		boss.TriggerSkill (1);
		Assert.Empty (GameServer.events);
		boss.TriggerSkill (1);
		Assert.Single (GameServer.events);
		// 8.5 s after skill_3: eye2 would show from 7.67 s, had its timer not been dropped.
		Host.Run (5);
		Assert.False (boss.effect_eye2 [0].activeSelf);
		boss.SkillBreaked ();
		Host.Run (3.9f);
		Assert.Equal (BreakState.BREAKED, boss.BreakState);
		Host.Run (0.2f);
		// A second break returns the state to NONE between 3.9 and 4.1 s later.
		Assert.Equal (BreakState.NONE, boss.BreakState);

		Begin (BossType.NIUMOWANG);
		boss.skill_2 ();
		Host.Run (0.5f);
		boss.SkillBreaked ();
		Host.Run (6);
		Assert.True (Played ("sound_nmw_shouji"));
		// A break 0.5 s into NIUMOWANG's skill_2 plays its hit sound, and attack1_1 is not heard
		// within 6 s.
		Assert.False (Played ("sound_nmw_attack1_1"));
	}

	[Fact]
	public void SkillZeroSplitsTheBossIntoFourClonesThatSkillOverRemoves()
	{
		Begin (BossType.DASHENG);
		// Seat 0 is locked on the boss so the check below can show that the split frees it.
		CannonOf (0).SetCurrentFish (boss);
		boss.skill_0 (BossScene.Ids (201, 202, 203, 204), 2);
		Host.Run (1.9f);
		Assert.Empty (Clones ());
		Host.Run (1.2f);
		// These are viewport points at depth 10; with the scene's camera, (0.2, 0.7, 10) becomes
		// world (-5.33, 2.00, 0.00).
		Vector3[] points = { new Vector3 (0.2f, 0.7f, 10), new Vector3 (0.2f, 0.3f, 10), new Vector3 (0.8f, 0.7f, 10), new Vector3 (0.8f, 0.3f, 10), new Vector3 (0.5f, 0.5f, 10) };
		string[] world = points.Select (p => Camera.main.ViewportToWorldPoint (p).ToString ()).ToArray ();
		Boss_dasheng[] clones = Clones ();
		// Point index 2 puts the boss at the third point, and the clones take the other four in
		// order.
		Assert.Equal (world [2], boss.transform.position.ToString ());
		Assert.Equal (new[] { world [0], world [1], world [3], world [4] }, clones.Select (c => c.transform.position.ToString ()));
		Assert.Equal (new[] { 201, 202, 203, 204 }, clones.Select (c => c.ID));
		Assert.Equal (new[] { "201", "202", "203", "204" }, clones.Select (c => c.name));
		Assert.Null (CannonOf (0).currentFish);
		Material look = boss.renderers [0].material;
		boss.SkillOver (0);
		Assert.All (clones, c => Assert.Equal ("DS_72b_mat", c.renderers [0].material.name));
		// The clones get the 72b material while the boss keeps its own.
		Assert.Same (look, boss.renderers [0].material);
		Host.Run (1.4f);
		Assert.All (clones, c => Assert.True (c != null));
		Host.Run (0.2f);
		// The clones are removed between 1.4 and 1.6 s after SkillOver(0).
		Assert.All (clones, c => Assert.True (c == null));
	}

	[Fact]
	public void SkillOneTurnsTheBossIntoAFishUntilSkillOver()
	{
		Begin (BossType.DASHENG);
		Renderer body = boss.renderers [0];
		Material look = body.material;
		boss.skill_1 ();
		Assert.Equal (1, Spawned ("ds_72b").transform.localScale.y, 3);
		boss.Change72 (BossScene.FishType, 5);
		Game_Fish fish = Spawned ("fish" + BossScene.FishType).GetComponent<Game_Fish> ();
		// FishDefine gives fish type 5 the scale 2.
		Assert.Equal (FishDefine.getFishScale (BossScene.FishType), fish.transform.localScale.y);
		Assert.Contains (fish, boss.master.fishes);
		Assert.Equal ("DS_72b_mat", body.material.name);
		Assert.Equal ("JS_swk_model", body.GetComponent<Animator> ().runtimeAnimatorController.name);
		boss.SkillOver (1);
		Assert.True (fish == null);
		Assert.Same (look, body.material);
		Assert.Null (body.GetComponent<Animator> ().runtimeAnimatorController);
	}

	[Fact]
	public void SkillsTwoToFourPauseTheListedCannonsUntilSkillOver()
	{
		Begin (BossType.DASHENG);
		// The id 999 matches no seat, so PlayerWithId gives null and only seat 0 is paused.
		List<JSONObject> ids = BossScene.Ids (101, 999);
		Action<float, List<JSONObject>>[] starts = { boss.startSkill2, boss.startSkill3, boss.startSkill4 };
		for (int skill = 2; skill <= 4; skill++) {
			// The index skill minus 2 maps skill 2 to startSkill2, 3 to startSkill3 and 4 to
			// startSkill4.
			starts [skill - 2] (5, ids);
			Assert.True (CannonOf (0).IsPauseFire);
			Assert.False (CannonOf (1).IsPauseFire);
			boss.SkillOver (skill);
			Assert.False (CannonOf (0).IsPauseFire);
			CannonOf (0).IsPauseFire = true;
			// A second SkillOver leaves alone a flag that was set by hand after the first.
			boss.SkillOver (skill);
			Assert.True (CannonOf (0).IsPauseFire);
			CannonOf (0).IsPauseFire = false;
		}
		// A null id is skipped, and across all the starts above the log holds exactly one vibrate
		// line.
		boss.startSkill3 (5, new List<JSONObject> { null, new JSONObject (102) });
		Assert.True (CannonOf (1).IsPauseFire);
		Assert.True (Played ("sound_ds_attack") && Count ("vibrate") == 1);

		GameObject eye = boss.effect_eye [0], eye2 = boss.effect_eye2 [0];
		boss.skill_3 ();
		Assert.True (eye.activeSelf);
		Host.Run (3.1f);
		Assert.False (eye.activeSelf);
		Host.Run (4.5f);
		Assert.False (eye2.activeSelf);
		Host.Run (0.1f);
		// eye is off by 3.1 s, while eye2 turns on between 7.6 and 7.7 s and off between 10.5 and
		// 10.6 s.
		Assert.True (eye2.activeSelf);
		Host.Run (2.8f);
		Assert.True (eye2.activeSelf);
		Host.Run (0.1f);
		Assert.False (eye2.activeSelf);

		Begin (BossType.NIUMOWANG);
		boss.skill_2 ();
		boss.skill_3 ();
		boss.skill_4 ();
		Host.Run (0.7f);
		Assert.True (Played ("sound_nmw_attack2"));
		Assert.False (Played ("sound_nmw_attack1_1"));
		Host.Run (5.1f);
		// NIUMOWANG's later lines are not heard by 5.8 s, and all nine listed have played by 6.2
		// s.
		Assert.False (Played ("sound_nmw_attack1_3") || Played ("sound_nmw_attack3_2"));
		Host.Run (0.4f);
		foreach (string sound in new[] { "attack1_2", "attack1_3", "attack1", "attack2_2", "attack2_3", "attack2.1", "attack3_1", "attack3", "attack3_2" }) {
			Assert.True (Played ("sound_nmw_" + sound), sound);
		}
		Assert.False (Played ("sound_ds_jingubang1"));
	}

	[Fact]
	public void RewardEffectSpeaksNowAndThenButNeverTwiceWithinItsLine()
	{
		Begin (BossType.DASHENG);
		List<float> times = new List<float> ();
		for (int i = 0; i < 300; i++) {
			int before = Count ("fanjiang");
			boss.RewardEffect ();
			if (Count ("fanjiang") > before) {
				times.Add (Time.time);
			}
			Host.Run (0.1f);
		}
		Assert.NotEmpty (times);
		for (int i = 1; i < times.Count; i++) {
			// There are 300 calls 0.1 s apart over 30 s, and consecutive lines must stay more than
			// 3.29 s apart.
			Assert.True (times [i] - times [i - 1] > 3.29f);
		}
		int spoken = Count ("fanjiang");
		Begin (BossType.NIUMOWANG);
		for (int i = 0; i < 300; i++) {
			boss.RewardEffect ();
		}
		// NIUMOWANG adds no fanjiang line, so the whole log's count still equals DASHENG's.
		Assert.Equal (spoken, Count ("fanjiang"));
	}

	[Fact]
	public void LeaveCompleteRemovesTheBossAndItsClonesAndFreesTheCannons()
	{
		Begin (BossType.DASHENG);
		boss.skill_0 (BossScene.Ids (201, 202, 203, 204), 4);
		Host.Run (3.1f);
		boss.startSkill2 (5, BossScene.Ids (101, 102));
		boss.Leave ();
		// The leave sound plays exactly once, at volume 1.3.
		Assert.Equal (1, Count ("sound sound_ds_leave x1.3"));
		boss.gameObject.SendMessage ("leaveComplete");
		Assert.True (boss == null);
		// leaveComplete frees both cannons that startSkill2 paused.
		Assert.False (CannonOf (0).IsPauseFire || CannonOf (1).IsPauseFire);
		Host.Run (1.6f);
		// The clones are gone 1.6 s after leaveComplete.
		Assert.All (Clones (), c => Assert.True (c == null));
		Begin (BossType.NIUMOWANG);
		boss.Leave ();
		Assert.True (Played ("sound_nmw_leave"));
	}
}
