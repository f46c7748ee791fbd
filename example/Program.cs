// The host: does the Unity engine's part for the game, and no more. It sets the build list, builds each
// scene from the game's scripts when it loads (Scenes.cs), runs frames at 60 a second, and reads
// commands, one a line, from standard input until its end or Application.Quit.
public static class Program
{
	public static void Main()
	{
		Host.Run(System.Console.In);
	}
}
