using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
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
		{
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer == null) continue;
			// Reflection runs a type initializer once per process; a call in IL runs it again.
			var cctor = new DynamicMethod("cctor", null, Type.EmptyTypes, t.Module, true);
			ILGenerator il = cctor.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			((Action)cctor.CreateDelegate(typeof(Action)))();
		}
	}

	/// <summary>Starts the game; true when the living room shows.</summary>
	public static bool Start(string folder)
	{
		Player.Reset(folder);   // the game's statics read persistentDataPath when they start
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

	/// <summary>Asserts that nothing logged an error from log line from on; the errors are shown when there are some.</summary>
	public static void NoErrors(int from = 0) => Assert.Equal("", string.Join("\n", Player.Log.Skip(from).Where(l => l.StartsWith("Error"))));

	/// <summary>Leaves the game the way the host does when the player quits.</summary>
	public static void Quit()
	{
		Player.Pause(true);
		UnityEngine.PlayerPrefs.Save();
	}
}
