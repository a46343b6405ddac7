/*
 * Drives one boss through a fixed script. After one frame for Start, it calls the boss's methods
 * in the order the server and animation events would, advances the frames with Host.Run between
 * steps, and prints one line of state after each. The boss field is shared with Show.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the scene, then drives the boss once through its skills, weak point and leaving, as Unity
/// and the game's server would, printing after each step what changed. The argument niumowang builds
/// a NIUMOWANG boss.
/// </summary>
public static class Program
{
	static Boss_dasheng boss;

	public static void Main(string[] args)
	{
		// Any argument equal to "niumowang" picks that type; otherwise the boss is DASHENG.
		boss = BossScene.Build (args.Contains ("niumowang") ? Boss_dasheng.BossType.NIUMOWANG : Boss_dasheng.BossType.DASHENG);
		Host.Run (0.02f);
		Show ("Start");
		boss.initStart ();
		Show ("initStart");
		boss.TriggerSkill (2);
		Show ("TriggerSkill(2)");
		boss.TriggerBreak (1);
		Show ("TriggerBreak(1)");
		boss.OpenBreak (true, 3);
		Show ("OpenBreak(true, 3)");
		boss.SkillBreaked ();
		Host.Run (3.5f);
		Show ("SkillBreaked, 3.5 s later");
		// The first skill after a break is dropped, so only TriggerSkill(4) reaches GameServer.
		boss.TriggerSkill (3);
		Show ("TriggerSkill(3), cancelled by the break");
		boss.TriggerSkill (4);
		Show ("TriggerSkill(4)");

		boss.skill_0 (BossScene.Ids (201, 202, 203, 204), 1);
		// The tests see no clones 1.9 s after skill_0 and all four by 3.1 s.
		Host.Run (3.1f);
		Show ("skill_0: boss at point 1, four clones");
		boss.SkillOver (0);
		Host.Run (2);
		Show ("SkillOver(0), 2 s later");
		// Only DASHENG has the 72 transformations: initStart loads no ds_72b effect for NIUMOWANG.
		if (boss.bossType == Boss_dasheng.BossType.DASHENG) {
			boss.skill_1 ();
			boss.Change72 (BossScene.FishType, 5);
			Host.Run (1);
			Show ("skill_1, Change72");
			boss.SkillOver (1);
			Show ("SkillOver(1)");
		}
		boss.skill_2 ();
		boss.startSkill2 (5, BossScene.Ids (101, 102));
		Host.Run (6);
		Show ("skill_2, startSkill2(101, 102), 6 s later");
		boss.SkillOver (2);
		Show ("SkillOver(2)");
		boss.skill_3 ();
		boss.startSkill3 (5, BossScene.Ids (102));
		Host.Run (11);
		Show ("skill_3, startSkill3(102), 11 s later");
		boss.SkillOver (3);
		Show ("SkillOver(3)");
		boss.skill_4 ();
		boss.startSkill4 (5, BossScene.Ids (101));
		Host.Run (7);
		Show ("skill_4, startSkill4(101), 7 s later");
		boss.SkillOver (4);
		Show ("SkillOver(4)");

		// The 100 calls, 0.2 s apart, span 20 s, and the tests show voice lines coming more than
		// 3.29 s apart.
		for (int i = 0; i < 100; i++) {
			boss.RewardEffect ();
			Host.Run (0.2f);
		}
		Show ("RewardEffect, 100 calls over 20 s");
		boss.Leave ();
		Show ("Leave");
		// Sent as an animation event would be; afterwards the boss is destroyed and compares equal
		// to null.
		boss.gameObject.SendMessage ("leaveComplete");
		Host.Run (2);
		Show ("leaveComplete, 2 s later");
	}

	static void Show(string step)
	{
		// The fish list keeps destroyed entries, and the engine's null comparison filters them
		// out.
		string fish = string.Join (", ", boss.master.fishes.Where (f => f != null).Select (f => f.name + " " + f.transform.position));
		string cannons = string.Join (", ", boss.master.mPlayers.Select (p => p.GetComponent<Player> ())
			.Select (p => p.id + (p.kCannon.IsPauseFire ? " paused" : " firing")));
		Console.WriteLine ("== {0} | break {1} | boss {2} | fish [{3}] | cannons {4}", step, boss.BreakState,
			boss == null ? "gone" : boss.transform.position.ToString (), fish, cannons);
	}
}
