using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A launch of the game as a new process would have it: the game's static state back to its
/// first values, then the start (example/Program) from scene 0 in the given data folder.</summary>
public static class Launch
{
	public static string NewFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}

	public static void FreshStatics()
	{
		foreach (Type t in typeof(Komunikacija).Assembly.GetTypes())
			if (t.TypeInitializer != null && !t.ContainsGenericParameters) t.TypeInitializer.Invoke(null, null);
	}

	/// <summary>Starts the game; true when the living room shows.</summary>
	public static bool Start(string folder)
	{
		FreshStatics();
		return Program.Start(folder);
	}

	/// <summary>A player coming back: a first launch, quit, and a second launch in the same folder, so the
	/// tutorial is over and the living room shows.</summary>
	public static string Returning()
	{
		string folder = NewFolder();
		Assert.True(Start(folder));
		Quit();
		Assert.True(Start(folder));
		return folder;
	}

	/// <summary>Leaves the game the way the host does when the player quits.</summary>
	public static void Quit()
	{
		Player.Pause(true);
		UnityEngine.PlayerPrefs.Save();
	}
}
