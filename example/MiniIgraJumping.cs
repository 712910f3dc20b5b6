// The host's scene 8, Jumping (job 23).
using UnityEngine;

public static partial class Scene
{
	/// <summary>Scene 8: the pet kobeGlavni (Pudla) with its two sprites and its magnet area, the HUD's pause
	/// button (HudSkripta), seven platforms under KontrolaPlatformi climbing to 15, a coin, a magnet and two
	/// bones (SveKoske) over the start, the monster at 35, and the end screen (KrajIgrice) with the loader.</summary>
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
		pas.GameOverEkran = Obj("GameOverEkran", null, false);
		var kraj = pas.GameOverEkran.AddComponent<KrajIgrice>();
		kraj.loader = LoaderZaIgru();
		kraj.brojKoina = pas.brojCoinaFinal = Add<TextMesh>("brojCoinaFinal", pas.GameOverEkran.transform);
		DugmadIgrice(pas.GameOverEkran.transform, 3f, "QuitDugme", "RestartDugme");
		Inspektor.FillScene();
	}
}
