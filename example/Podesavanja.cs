// The host's part of scene 2 for the settings, language, legal, save and load screens, the quit dialog, the photo room 11 and the share screen 7 (jobs 14-18).
using UnityEngine;

public static partial class Scene
{
	static void RegistrujPodesavanja()
	{
	}

	static void Podesavanja(KontrolaProtokaKrozEkrane protok)
	{
	}
}
