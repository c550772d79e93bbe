// The host's part of a run, as Unity would do it: sets the data folder, creates the object
// carrying the game's start, runs frames for a few seconds and prints the open screens as they change.
using System;
using System.IO;
using System.Linq;
using GameCore;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-example");
		Directory.CreateDirectory(Application.persistentDataPath);
		new GameObject("Game").AddComponent<GameStart>();
		string shown = null;
		for (int frame = 0; frame < 300; frame++)
		{
			EngineLoop.RunFrame(1f / 30);
			var screens = string.Join(", ", UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
				.Where(b => b.GetType().Name.EndsWith("Context")).Select(b => b.GetType().Name));
			if (screens != shown) Console.WriteLine("{0,6:F2}s open: {1}", Time.time, shown = screens);
		}
		Console.WriteLine("ran 10 s of frames");
	}
}
