// The host's part of scene 2 for dress-up (room 6) and the decor rooms 7-10 with their dialogs (jobs 8-9).
using UnityEngine;

public static partial class Scene
{
	static void RegistrujDekor()
	{
	}

	static void Dekor(KontrolaProtokaKrozEkrane protok)
	{
	}
}
