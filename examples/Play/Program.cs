// Starts the game in its main menu and plays the player's input, a command a line, until it ends.
using System;

Host.Start();
for (string line; (line = Console.ReadLine()) != null;) {
	if (Console.IsInputRedirected)
		Console.WriteLine("> " + line);
	try {
		Host.Run(line);
	} catch (Exception e) {
		Console.WriteLine(e.Message);
	}
}
