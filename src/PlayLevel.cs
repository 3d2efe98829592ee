/// <summary>
/// The level being played, taken from the stored selection.
/// </summary>
public class PlayLevel
{
	public static int level
	{
		get { return Preferences.Instance.Level; }
	}
}
