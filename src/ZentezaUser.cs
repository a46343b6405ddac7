/// <summary>
/// The signed-in user. Sign-in is not rebuilt here: the scene sets uid and player.
/// </summary>
public class ZentezaUser
{
	public static ZentezaUser Instance = new ZentezaUser ();
	public string uid;
	/// <summary>
	/// The user's player in the match.
	/// </summary>
	public Player player;
}
