using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fish types: each one's prefab and scale.
/// </summary>
public class FishDefine
{
	/// <summary>
	/// The scale of each fish type.
	/// </summary>
	private static Dictionary<int, float> fishScale = new Dictionary<int, float> {
		{ 1, 1f }, { 2, 1f }, { 3, 1.2f }, { 4, 1.5f }, { 5, 2f },
	};

	public static GameObject getFish(int fishtype)
	{
		return (GameObject)BYResourceManager.LoadAsset ("Fish", "fish" + fishtype + ".prefab", false);
	}
	public static float getFishScale(int fishtype)
	{
		return fishScale [fishtype];
	}
}
