// The host's scenes 6 Snake, 10 Smash and 14 Tap the Color (jobs 25-28).
using UnityEngine;

public static partial class Scene
{
	static void RegistrujMiniIgre2()
	{
	}
}
