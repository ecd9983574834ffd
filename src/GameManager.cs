/// <summary>
/// Kill target and kill count of the level being played; the level script sets both on start.
/// </summary>
public class GameManager
{
	public static int ENEMIES_TO_BE_KILLED;
	public static int ENEMIES_KILLED;
}
