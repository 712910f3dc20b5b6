// The host's part of scene 2 for the kitchen (room 1) with its plate, the fridge screen 21 and the single fridges (jobs 2-4).
using UnityEngine;

public static partial class Scene
{
	static void RegistrujKuhinju()
	{
	}

	static void Kuhinja(KontrolaProtokaKrozEkrane protok)
	{
	}
}
