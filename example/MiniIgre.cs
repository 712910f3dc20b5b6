// The host's part of scene 2 for the mini-games screen 4 and the scenes 3 Flappy, 7 WatchOut, 8 Jumping and 9 Catch the Cake.
using UnityEngine;

public static partial class Scene
{
	static void RegistrujMiniIgre()
	{
		// A tile of the mini-games screen: its icon (0/0), download badge (0/2) and two labels (0/3, 0/4). The
		// collider is the tile's size in the slider holder's units.
		var box = Prefab("MiniGames/Box", "Box");
		box.AddComponent<BoxCollider>().size = new Vector3(300f, 2f, 1f);
		var ikonica = Obj("Ikonica", box.transform);
		for (int i = 0; i < 5; i++)
		{
			var deo = Obj("Deo" + i, ikonica.transform);
			if (i == 0) deo.AddComponent<MeshRenderer>();
			if (i > 2) deo.AddComponent<TextMesh>();
		}
		box.SetActive(false);   // its copies are live; the template stays out of the scene even when replaced
		Prefab("WatchOut/Zvezdice", "HolderZaZvezdiceWatchOut").AddComponent<KretanjeZvezdica>();
		MetakIgrice("Majmuni/Banana");
		MetakIgrice("Majmuni/BananaSmanji");
		MetakIgrice("Majmuni/Bomba");
		Player.Scenes[3] = Flappy;
		Player.Scenes[7] = WatchOut;
		Player.Scenes[8] = Jumping;
		Player.Scenes[9] = CatchTheCake;
	}

	/// <summary>Screen 4: MiniGamesEkran with its slider (SliderKretanje moves, SliderHolder holds the tiles,
	/// labelled by MiniIgreLokalizacija), the close button and the coins button.</summary>
	static void MiniIgre(KontrolaProtokaKrozEkrane protok)
	{
		// protok's links to its controllers are filled by the inspector afterwards; the screens' controller is found.
		GameObject ekran = protok.fullscreenEkrani.ekraniFullScreen[4];
		var igre = ekran.AddComponent<MiniGamesEkran>();
		igre.sliderHolderKretanje = Obj("SliderKretanje", ekran.transform).transform;
		igre.sliderHolderKretanje.position = new Vector3(HudX, 0f, 0f);
		igre.sliderHolder = Obj("SliderHolder", igre.sliderHolderKretanje).transform;
		// The screen lays out five columns from the HUD camera's left edge, mirrored; with the camera at x
		// HudX that row is about 8 times wider than the screen and right to left, so the holder's x scale
		// brings it back onto the screen, left to right, 3.75 apart. Rows are 2.2 apart, behind the buttons.
		igre.sliderHolder.localPosition = new Vector3(0f, -1f, 10f);
		igre.sliderHolder.localScale = new Vector3(-0.0084f, 0.7f, 1f);
		igre.sliderHolder.gameObject.AddComponent<MiniIgreLokalizacija>();
		Dugmad(ekran.transform, "xMiniDugme", "CoinsHolderDugme");
	}

	/// <summary>A row of a mini game's buttons (unit boxes) at height y, 1.5 apart around x 0, on the screen
	/// whether the game is played upright or not.</summary>
	static void DugmadIgrice(Transform parent, float y, params string[] names)
	{
		for (int i = 0; i < names.Length; i++) Kol(names[i], parent, 1.5f * (i - (names.Length - 1) / 2f), y, 0f, 1f);
	}

	/// <summary>A mini game's pause screen: its SoundOnOffDugme carries MiniGamesSoundButton with its off label; where
	/// PauseScript runs, the main group and the how-to group that HowToDugme switches between are the screen's own.</summary>
	static void PauzaIgrice(GameObject pauza)
	{
		GameObject zvuk = PoImenu(pauza.transform, "SoundOnOffDugme");
		zvuk.AddComponent<MiniGamesSoundButton>().SoundOFFLabel = Obj("SoundOFFLabel", zvuk.transform, false);
		var skripta = pauza.GetComponent<PauseScript>();
		if (skripta == null) return;
		skripta.sveMaster = Obj("sveMaster", pauza.transform);
		skripta.sveMasterTut = Obj("sveMasterTut", pauza.transform, false);
	}

	/// <summary>A 2D trigger box of w by h at a local position.</summary>
	static GameObject Deo2DIgrice(string name, Transform parent, float x, float y, float w = 1f, float h = 1f)
	{
		var go = Obj(name, parent);
		var kol = go.AddComponent<BoxCollider2D>();
		kol.isTrigger = true;
		kol.size = new Vector2(w, h);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>Catch the Cake's shot template: a kinematic trigger that flies (KretanjeBanana).</summary>
	static void MetakIgrice(string put)
	{
		var metak = Prefab(put, "Banana");
		metak.AddComponent<KretanjeBanana>();
		metak.AddComponent<BoxCollider2D>().isTrigger = true;
		metak.AddComponent<Rigidbody2D>().isKinematic = true;
	}
}
