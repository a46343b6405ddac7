using UnityEngine;

/// <summary>
/// Plays the game's sounds.
/// </summary>
public class AudioHelper : MonoBehaviour
{
	private static AudioHelper instance;

	public static AudioHelper getInstance()
	{
		if (instance == null) {
			GameObject go = new GameObject ("AudioHelper");
			go.AddComponent<AudioSource> ();
			instance = go.AddComponent<AudioHelper> ();
		}
		return instance;
	}
	/// <summary>
	/// Plays the clip of that name once, at that volume.
	/// </summary>
	public void PlayGameSound(string name, float volume = 1)
	{
		AudioClip clip = (AudioClip)BYResourceManager.LoadAsset ("Sound", name + ".wav", false);
		GetComponent<AudioSource> ().PlayOneShot (clip, volume);
	}
}
