/// <summary>
/// The player's heart count, one static value shared by all code.
/// </summary>
public class PlayerData
{
	public static int currentHearts;
}
