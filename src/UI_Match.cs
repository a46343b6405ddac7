using UnityEngine;

/// <summary>
/// The match's screen: its warning and break tips.
/// </summary>
public class UI_Match : MonoBehaviour
{
	public static UI_Match Instance;
	public GameObject redTip;
	public GameObject breakTip;

	void Awake()
	{
		Instance = this;
	}
	/// <summary>
	/// Shows the red warning tip for that many seconds.
	/// </summary>
	public void ShowRedTip(float seconds)
	{
		redTip.SetActive (true);
		TimerController.Instance.AddNormalTimer ("RedTip", seconds, (args) => {
			redTip.SetActive (false);
		});
	}
	/// <summary>
	/// Shows the break tip at the point for that many seconds, or hides it.
	/// </summary>
	public void ShowBreakTip(bool isOpen, Transform point, float seconds)
	{
		breakTip.SetActive (isOpen);
		if (isOpen) {
			breakTip.transform.position = point.position;
			TimerController.Instance.AddNormalTimer ("BreakTip", seconds, (args) => {
				breakTip.SetActive (false);
			});
		}
	}
}
