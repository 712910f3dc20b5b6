// The host's part of scene 2 for the shops, offers, level, daily reward and mission screens and dialogs (jobs 10-13).
using UnityEngine;

public static partial class Scene
{
	static void RegistrujProdavnice()
	{
	}

	static void Prodavnice(KontrolaProtokaKrozEkrane protok)
	{
	}
}
