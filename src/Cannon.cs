using UnityEngine;

/// <summary>
/// A player's cannon.
/// </summary>
public class Cannon : MonoBehaviour
{
	/// <summary>
	/// Whether its firing is paused.
	/// </summary>
	public bool IsPauseFire;
	/// <summary>
	/// The fish the cannon is locked on, null when it is free.
	/// </summary>
	public Game_Fish currentFish;

	public void SetCurrentFish(Game_Fish fish)
	{
		currentFish = fish;
	}
}
