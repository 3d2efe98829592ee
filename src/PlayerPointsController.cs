/// <summary>
/// Goals of the four cars: slot 0 the player, 1 to 3 the AI cars "Player2" to "Player4".
/// </summary>
public class PlayerPointsController
{
	public static int[] playerPoints = new int[4];
}
