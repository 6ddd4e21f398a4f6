// The start: does the engine's part for the scripts in src/. It loads scene 0, then reads one
// command a line from standard input and prints what the player would see after each.
using System;

Commands.Start("0");
Console.Write(Commands.Report());
for (string line; (line = Console.ReadLine()) != null;)
{
	Console.WriteLine("> " + line);
	Console.Write(Commands.Run(line) ? Commands.Report() : "  not understood: key NAME, mouse DX DY, click LABEL, click X Y, wait SECONDS, destroy NAME\n");
}
