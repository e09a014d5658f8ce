// The start: registers the levels, loads level 0 and runs frames on typed commands, one a line.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load(0);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string output = Commands.Run(line);
			if (output.Length > 0) Console.Write(output);
		}
	}
}
