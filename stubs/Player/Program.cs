// The Player, the start of the game here, doing Unity's part: it builds the objects named on its
// command line, then feeds the events of standard input, one a line, to the game and prints what
// a player would see and hear. The game ends at the end of the input or when the activity quits.
// dotnet run --project stubs/Player -- [--screen WxH] [--android] [--prefs FILE] ARG... < events
using System;
using System.Collections.Generic;
using UnityEngine;

List<string> scene = new List<string>();
int width = 1024, height = 768;
bool android = false;
string prefs = "PlayerPrefs.txt";
for (int i = 0; i < args.Length; i++)
{
	switch (args[i])
	{
		case "--screen":
			string[] size = args[++i].Split('x');
			width = int.Parse(size[0]);
			height = int.Parse(size[1]);
			break;
		case "--android":
			android = true;
			break;
		case "--prefs":
			prefs = args[++i];
			break;
		default:
			scene.Add(args[i]);
			break;
	}
}
Engine.Echo = Console.WriteLine;
Engine.Start(typeof(SDK).Assembly, scene, width, height, android, prefs);
string line;
while (!Engine.Ended && (line = Console.ReadLine()) != null)
{
	Engine.Run(line);
}
Engine.End();
