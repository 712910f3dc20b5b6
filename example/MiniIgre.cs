// The host's part of scene 2 for the mini-games screen 4 and the scenes 3 Flappy, 7 WatchOut, 8 Jumping and 9 Catch the Cake (jobs 20-24).
using UnityEngine;

public static partial class Scene
{
	static void RegistrujMiniIgre()
	{
	}

	static void MiniIgre(KontrolaProtokaKrozEkrane protok)
	{
	}
}
