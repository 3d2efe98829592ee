/// <summary>
/// True while a Vungle ad plays.
/// </summary>
public class AppController
{
	public static bool adShowing;
}
