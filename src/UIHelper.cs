/// <summary>
/// The device's effects for the game's screens.
/// </summary>
public class UIHelper
{
	/// <summary>
	/// Vibrates the device.
	/// </summary>
	public static void VibrateEffect()
	{
		UnityEngine.Handheld.Vibrate ();
	}
}
