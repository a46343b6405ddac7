/// <summary>
/// Loads the assets of the game's bundles.
/// </summary>
public class BYResourceManager
{
	/// <summary>
	/// The named asset of that bundle, through the engine's asset loading, which is always at once
	/// here: isAsync is not used.
	/// </summary>
	public static UnityEngine.Object LoadAsset(string bundle, string name, bool isAsync)
	{
		return UnityEngine.Resources.Load (bundle + "/" + name);
	}
}
