// Stand-in for the object-pool asset: Spawn hands out a live copy of the prefab; nothing is pooled.
using UnityEngine;

public static class ObjectPoolExtensions
{
	public static GameObject Spawn(this GameObject prefab)
	{
		GameObject copy = Object.Instantiate (prefab);
		copy.SetActive (true);
		return copy;
	}
}
