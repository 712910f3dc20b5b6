// The start: plays the engine's host part. It builds every scene the game needs with the objects their
// scripts look for (what the Unity scenes and the inspector would hold), runs the game from scene 0
// until the living room shows, and prints what the player would see.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string folder = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "data");
		Directory.CreateDirectory(folder);
		bool shown = Start(folder);
		Console.WriteLine("scene: " + Application.loadedLevel);
		Console.WriteLine("room shown: " + (shown ? "living room" : "none") + " (kojaSoba " + Konstante.kojaSoba + ")");
		Console.WriteLine("coins: " + Konstante.brojKoina + ", diamonds: " + Konstante.brojDijamanata + ", level: " + PlayerPrefs.GetInt("TrenutniLevel"));
		Console.WriteLine("Sesija: " + PlayerPrefs.GetInt("Sesija"));
		Console.WriteLine("native calls: " + string.Join("; ", Player.NativeCalls));
		Player.Pause(true);
		UnityEngine.PlayerPrefs.Save();
		return shown ? 0 : 1;
	}

	/// <summary>Resets the engine into the data folder, registers the scenes, loads scene 0 and runs
	/// until the living room shows (at most 30 seconds of game time); true when it shows.</summary>
	public static bool Start(string folder)
	{
		Player.Reset(folder);
		Scene.Register();
		Application.LoadLevel(0);
		for (float t = 0f; t < 30f; t += 0.5f)
		{
			Player.Run(0.5f);
			if (Scene.LivingRoomShown()) { Player.Run(1.5f); return true; }
		}
		return false;
	}
}
