// The host's scene 8, Jumping.
using UnityEngine;

public static partial class Scene
{
	/// <summary>Scene 8: the pet kobeGlavni (Pudla) with its two sprites and its magnet area, the HUD's pause
	/// button (HudSkripta), the pause screen with its sound button, seven platforms under KontrolaPlatformi
	/// climbing to 15, a coin, a magnet and two bones (SveKoske) over the start, the monster at 35, the special
	/// platforms and boosts from 40, the fall's trigger KrajIgre below the view, and the end screen (KrajIgrice)
	/// with the loader.</summary>
	static void Jumping()
	{
		KameraZaIgru();
		var pas = Add<Pudla>("kobeGlavni");
		pas.gameObject.AddComponent<Rigidbody2D>();
		pas.gameObject.AddComponent<BoxCollider2D>();
		pas.ManjaPudla = Obj("ManjaPudla", pas.transform);
		pas.ManjaPudla.AddComponent<Animator>();
		Obj("Senka", pas.transform);
		pas.MagnetColl = Deo2DIgrice("MagnetColl", pas.transform, 0f, 0f, 5f, 5f);
		pas.MagnetColl.SetActive(false);
		pas.transform.position = new Vector3(0f, 1f, 0f);
		pas.Zvuci = ZvuciZaIgru(pas.transform, 8);
		pas.HUD = Obj("HUD");
		pas.HUD.AddComponent<HudSkripta>();
		Kol("PauzaDugme", pas.HUD.transform, 2f, 4f, 0f, 1f);
		pas.PauzaEkran = Obj("PauzaEkran", null, false);
		Obj("SoundOnOffDugme", pas.PauzaEkran.transform);
		PauzaIgrice(pas.PauzaEkran);
		pas.Kontrola = Add<KontrolaPlatformi>("Platforme");
		float[] platforme = { 0f, 0f, 0f, 2.5f, 1.5f, 5f, -1.5f, 7.5f, 1f, 10f, -1f, 12.5f, 1.5f, 15f };
		for (int i = 0; i < platforme.Length; i += 2)
			Deo2DIgrice("PlatformaDete", Obj("Platforma", pas.Kontrola.transform).transform, 0f, 0f, 1.2f, 0.3f).transform.parent.position = new Vector3(platforme[i], platforme[i + 1], 0f);
		Deo2DIgrice("Monster", Obj("Cudoviste").transform, 0f, 35f);
		Transform pocetak = Obj("Pocetak").transform;
		Deo2DIgrice("CoinJedan", pocetak, 0f, 2.2f);
		Deo2DIgrice("Magnet", pocetak, 0f, 3.5f);
		Deo2DIgrice("Koska", pocetak, 0f, 5f).AddComponent<SveKoske>();
		Deo2DIgrice("Koska", pocetak, 2f, 4f).AddComponent<SveKoske>();
		// Above the monster, one of each special platform (on a platform of its own, which PlatformaKadSkocis
		// switches off; the false one and the springs with their animators) and each boost that Pudla handles.
		Transform dodaci = Obj("Dodaci").transform;
		string[] posebne = { "PlatformaDeteLevo", "PlatformaDeteGore", "PlatformaKadSkocis", "PlatformaLazna", "Feder", "Odskocna" };
		for (int i = 0; i < posebne.Length; i++)
		{
			var deo = Deo2DIgrice(posebne[i], Obj("Platforma", dodaci).transform, 0f, 0f, 1.2f, 0.3f);
			deo.transform.parent.position = new Vector3(i % 2 == 0 ? 1f : -1f, 40f + 2.5f * i, 0f);
			if (i > 2) deo.AddComponent<Animator>();
		}
		string[] pojacanja = { "Stit", "MegaSize", "DupliPoeni", "Elisa", "Raketa" };
		for (int i = 0; i < pojacanja.Length; i++) Deo2DIgrice(pojacanja[i], dodaci, i % 2 == 0 ? 1f : -1f, 55.5f + 2.5f * i);
		// Below the view: a pet that misses the platforms falls into it and the run ends.
		Deo2DIgrice("KrajIgre", null, 0f, -6.5f, 20f, 1f);
		pas.GameOverEkran = Obj("GameOverEkran", null, false);
		var kraj = pas.GameOverEkran.AddComponent<KrajIgrice>();
		kraj.loader = LoaderZaIgru();
		kraj.brojKoina = pas.brojCoinaFinal = Add<TextMesh>("brojCoinaFinal", pas.GameOverEkran.transform);
		DugmadIgrice(pas.GameOverEkran.transform, 3f, "QuitDugme", "RestartDugme", "LeaderboardDugme", "DoubleCoinsDugme");
		Inspektor.FillScene();
	}
}
