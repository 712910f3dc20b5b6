// The host's part of scene 2 for the bathroom (2), teeth (4), salon (5) and bath (12) rooms, the bedroom's dialogs, the salon's games (jobs 5-7).
using UnityEngine;

public static partial class Scene
{
	static void RegistrujNegu()
	{
	}

	static void Nega(KontrolaProtokaKrozEkrane protok)
	{
	}
}
