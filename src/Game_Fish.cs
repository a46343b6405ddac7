using System;
using UnityEngine;

/// <summary>
/// The base of every fish.
/// </summary>
public class Game_Fish : MonoBehaviour
{
	/// <summary>
	/// The fish's id on the server.
	/// </summary>
	public int ID;
	/// <summary>
	/// The scene's main camera.
	/// </summary>
	public Camera MainCamera {
		get{ return Camera.main; }
	}
	/// <summary>
	/// Readies a copied or pooled fish for play.
	/// </summary>
	public void init()
	{
		gameObject.SetActive (true);
	}
	/// <summary>
	/// The fish's main Animator, the first in its children.
	/// </summary>
	public Animator getAni()
	{
		return GetComponentInChildren<Animator> ();
	}
	/// <summary>
	/// A plain fish has no skills.
	/// </summary>
	public virtual void TriggerSkill(int skillID)
	{
	}
	/// <summary>
	/// A plain fish has no weak point.
	/// </summary>
	public virtual void TriggerBreak(int breakID)
	{
	}
	/// <summary>
	/// Removes the fish from the scene, then calls back.
	/// </summary>
	public void DestroyObject(Action callback)
	{
		Destroy (gameObject);
		if (callback != null) {
			callback ();
		}
	}
	public void AniSetBool(Animator animator, string name, bool value)
	{
		animator.SetBool (name, value);
	}
	/// <summary>
	/// The length of that clip of the animator's controller, 0 where it has none of that name.
	/// </summary>
	public float GetClipLength(Animator animator, string clipName)
	{
		foreach (AnimationClip clip in animator.runtimeAnimatorController.animationClips) {
			if (clip.name == clipName) {
				return clip.length;
			}
		}
		return 0;
	}
}
