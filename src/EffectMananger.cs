using UnityEngine;

/// <summary>
/// Spawns effects from their prefabs.
/// </summary>
public class EffectMananger
{
	/// <summary>
	/// A spawned copy of the prefab at that position.
	/// </summary>
	public static GameObject SpwanEffect(GameObject prefab, Vector3 position)
	{
		GameObject effect = ObjectPoolExtensions.Spawn (prefab);
		effect.transform.position = position;
		return effect;
	}
	/// <summary>
	/// A spawned copy of the prefab under that parent.
	/// </summary>
	public static GameObject SpwanEffect(GameObject prefab, Transform parent)
	{
		GameObject effect = ObjectPoolExtensions.Spawn (prefab);
		effect.transform.parent = parent;
		return effect;
	}
}
