using System;
using UnityEngine;

/// <summary>
/// A player at one seat of the match.
/// </summary>
public class Player : MonoBehaviour
{
	public string id;
	public Cannon kCannon;

	/// <summary>
	/// The boss's skill hits the player: its cannon is paused.
	/// </summary>
	public void SkillAffect(int skillID, float duration)
	{
		kCannon.IsPauseFire = true;
	}
	/// <summary>
	/// The player recovers from the skill: its cannon fires again.
	/// </summary>
	public void SkillRecover(int skillID, Action callback)
	{
		kCannon.IsPauseFire = false;
		if (callback != null) {
			callback ();
		}
	}
}
