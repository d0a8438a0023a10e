/// <summary>
/// Holds one static debugMode flag shared by all code.
/// </summary>
public class SceneManager
{
	public static bool debugMode;
}
