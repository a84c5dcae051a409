using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh device in a temporary folder, booted through the start's own scene builders.
public static class Device
{
	public static string AppDir { get { return Path.Combine(AppContext.BaseDirectory, "app"); } }

	public static string Boot(string start)
	{
		string run = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Scenes.Boot(AppDir, run, start);
		return run;
	}

	public static void Empty()
	{
		string run = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Engine.Reset(AppDir, Path.Combine(run, "persistent"), Path.Combine(run, "cache"));
	}
}
