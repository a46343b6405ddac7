using UnityEngine;

/// <summary>
/// The prefabs of the "Pool" bundle.
/// </summary>
public class PoolDefine
{
	public static GameObject getPrefab(string name)
	{
		return (GameObject)BYResourceManager.LoadAsset ("Pool", name + ".prefab", false);
	}
}
