// The host's scene 9, Catch the Cake.
using UnityEngine;

public static partial class Scene
{
	/// <summary>Scene 9: EkraniMajmuni (kontrolaEkrana) with its screens 0 tutorial, 1 end (KrajIgreEkran,
	/// leaderboard 1) and 2 pause (both with the loader), 3 GamePlay (kontrolaMajmuni) and 4 revive; the launcher
	/// sfera, the two monkeys and the walls (GranicaLevo, GranicaDesno, and the top), the shot templates, sounds
	/// and texts.</summary>
	static void CatchTheCake()
	{
		// The camera comes first: an orthographic camera at z -10, in front of everything built
		// below.
		KameraZaIgru();
		var e = Add<kontrolaEkrana>("EkraniMajmuni");
		e.pustiZvuk = Add<kontrolaZvukaMajmuni>("Zvuci");
		e.pustiZvuk.Zvuci = ZvuciZaIgru(e.pustiZvuk.transform, 9);
		// Every screen starts switched off (the false argument to Obj), and their order here fixes
		// the indexes the summary lists.
		e.ekraniSvi = new[] { Obj("TutorijalEkran", null, false), Obj("KrajEkran", null, false),
			Obj("PauzaEkran", null, false), Obj("GamePlay", null, false), Obj("ReviveEkran", null, false) };
		e.ekraniSvi[0].AddComponent<TutorijalEkran>();
		Kol("xDugmeTutEkran", e.ekraniSvi[0].transform, 2f, 4f, 0f, 1f);
		// A single inactive loader is made and handed to both the end screen and the pause screen.
		var loader = LoaderZaIgru();
		var kraj = e.ekraniSvi[1].AddComponent<KrajIgreEkran>();
		kraj.loader = loader;
		kraj.KojaIgrica = 1;
		// The four buttons are centred on x 0 at 1.5 apart: x = 1.5 * (i - 1.5) gives -2.25,
		// -0.75, 0.75 and 2.25.
		DugmadIgrice(e.ekraniSvi[1].transform, 4f, "QuitDugme", "RestartDugme", "LeaderboardDugme", "DoubleCoinsDugme");
		e.ekraniSvi[2].AddComponent<PauzaEkranMajmuni>().Loader = loader;
		DugmadIgrice(e.ekraniSvi[2].transform, 4f, "ResumeDugme1", "RestartDugme", "ExitDugme", "SoundOnOffDugme");
		// PauzaIgrice finds SoundOnOffDugme by name, so it must run after the button row above.
		// PauzaEkranMajmuni is not a PauseScript, so the function returns before adding the
		// sveMaster groups.
		PauzaIgrice(e.ekraniSvi[2]);
		e.ekraniSvi[4].AddComponent<ReviveEkranMajmuni>();
		DugmadIgrice(e.ekraniSvi[4].transform, 4f, "YesDugme", "NoDugme");
		var k = e.glavnaKontrola = e.ekraniSvi[3].AddComponent<kontrolaMajmuni>();
		k.Hud = Obj("Hud");
		Kol("PauzaDugme", k.Hud.transform, -2f, 5f, 0f, 1f);
		k.sfera = Obj("Sfera");
		k.sfera.transform.position = new Vector3(0f, -3f, 0f);
		k.sfera.AddComponent<Animation>();
		k.pozNisana = Obj("Nisan").transform;
		k.pozNisana.position = new Vector3(0f, -2.5f, 0f);
		k.MajmuniAnimacija = Obj("MajmuniAnimacija");
		k.MajmuniAnimacija.AddComponent<Animation>();
		// This makes one label at the scene root, and [0] takes it.
		k.brojMetkovatxt = NatpisiZaIgru(null, 1)[0];
		k.metakPrefab = Player.Prefabs["Majmuni/Banana"];
		k.metakSmanjivanjePrefab = Player.Prefabs["Majmuni/BananaSmanji"];
		k.bombaPrefab = Player.Prefabs["Majmuni/Bomba"];
		// The two monkeys are solid boxes, 1.6 by 0.35, at y 2 and y 4.
		k.MajmunDole = ZidIgrice("MajmunDole", 0f, 2f, 1.6f, 0.35f);
		k.MajmunGore = ZidIgrice("MajmunGore", 0f, 4f, 1.6f, 0.35f);
		foreach (var m in new[] { k.MajmunDole, k.MajmunGore })
		{
			m.AddComponent<Animation>();
			m.AddComponent<Rigidbody2D>().isKinematic = true;
		}
		var dole = k.MajmunDole.AddComponent<kretanjeMajmunaDole>();
		dole.majmun = k.MajmunDole;
		// This is the collider that ZidIgrice added through Deo2DIgrice.
		dole.kolMajmun = k.MajmunDole.GetComponent<BoxCollider2D>();
		var gore = k.MajmunGore.AddComponent<kretanjeMajmunaGore>();
		gore.majmun = k.MajmunGore;
		gore.kolMajmun = k.MajmunGore.GetComponent<BoxCollider2D>();
		// The side walls stand at x ±2.5 and are 20 tall; the top wall is at y 7 and 10 wide.
		ZidIgrice("KolGranicaLevo", -2.5f, 0f, 0.5f, 20f).AddComponent<GranicaLevo>();
		ZidIgrice("KolGranicaDesno", 2.5f, 0f, 0.5f, 20f).AddComponent<GranicaDesno>();
		ZidIgrice("KolGranicaGore", 0f, 7f, 10f, 0.5f);
		Add<xmlParserMajmuni>("xmlParserMajmuni").Tekstovi = NatpisiZaIgru(null, 10);
		Inspektor.FillScene();
	}

	/// <summary>A solid 2D box (a wall or a monkey) of w by h.</summary>
	static GameObject ZidIgrice(string name, float x, float y, float w, float h)
	{
		// Deo2DIgrice builds a trigger box; setting isTrigger to false turns it into a solid
		// collider.
		var go = Deo2DIgrice(name, null, x, y, w, h);
		go.GetComponent<BoxCollider2D>().isTrigger = false;
		return go;
	}
}
