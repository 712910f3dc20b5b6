// The host's scenes 6 Snake, 10 Smash and 14 Tap the Color: what those Unity scenes would hold,
// one plain playable layout each in front of one orthographic camera. Snake and Smash turn the screen to
// portrait (x within 2.8 of the middle), Tap the Color stays in landscape. Each button has its own spot.
using UnityEngine;

public static partial class Scene
{
	static void RegistrujMiniIgre2()
	{
		Player.Scenes[6] = ScenaZmija;
		Player.Scenes[10] = ScenaSmash;
		Player.Scenes[14] = ScenaTapTheColor;
	}

	// Scene 6, Snake: KontrolaProtokaKrozEkraneZmija with its theme, HUD and controls, the screens (0 revive,
	// 1 end with KrajIgrice), the dialogs (0 pause, PauzaEkran), the board's control (the board is not in
	// src), the sounds, the texts (xmlSnake) and the loader.
	static void ScenaZmija()
	{
		KameraZaIgru();
		var p = Add<KontrolaProtokaKrozEkraneZmija>("KontrolaProtokaKrozEkraneZmija");
		Transform t = p.transform;
		p.teme = new[] { Obj("Tema0", t, false) };
		p.ceoHUD = Obj("CeoHUD", t);
		p.kontroleSve = Obj("KontroleSve", t, false);
		p.loader = LoaderZaIgru();
		Add<KontrolaMatriceExpert>("KontrolaMatriceExpert");
		p.ekrani = Add<KontrolaEkranaZmija>("Ekrani", t);
		p.ekrani.ekrani = Many("Ekran", 2, p.ekrani.transform);
		var kraj = p.ekrani.ekrani[1].AddComponent<KrajIgrice>();
		kraj.KojaIgrica = 4;
		kraj.brojKoina = p.brojOsvojenihCoina = Add<TextMesh>("BrojOsvojenihCoina", kraj.transform);
		kraj.loader = p.loader;
		Kol("RestartDugme", kraj.transform, -1.3f, -3f, 0f, 0.8f);
		Kol("QuitDugme", kraj.transform, 1.3f, -3f, 0f, 0.8f);
		Kol("LeaderboardDugme", kraj.transform, -1.3f, -4.2f, 0f, 0.8f);
		Kol("DoubleCoinsDugme", kraj.transform, 1.3f, -4.2f, 0f, 0.8f);
		p.dijalozi = Add<KontrolaDijalogaZmija>("Dijalozi", t);
		var pauza = Obj("PauzaDijalog", p.dijalozi.transform, false);
		p.dijalozi.dijaloziSvi = new[] { pauza };
		var pauzaEkran = pauza.AddComponent<PauzaEkran>();
		pauzaEkran.ceoHUD = p.ceoHUD;
		pauzaEkran.loader = p.loader;
		Kol("ResumeDugme1", pauza.transform, -1.3f, -2f, 0f, 0.8f);
		Kol("RestartDugme", pauza.transform, 0f, -2f, 0f, 0.8f);
		Kol("ExitDugme", pauza.transform, 1.3f, -2f, 0f, 0.8f);
		Kol("SoundOnOffDugme", pauza.transform, 0f, -3.2f, 0f, 0.8f);
		PauzaIgrice(pauza);
		var zvuci = Add<ZvuciSveZmija>("ZvuciSveZmija");
		zvuci.zvuciSvi = ZvuciZaIgru(zvuci.transform, 2);
		var xml = Add<xmlSnake>("xmlSnake");
		xml.Tekstovi = NatpisiZaIgru(xml.transform, 8);
		Inspektor.FillScene();
	}

	// Scene 10, Smash: GlavnaKontrola with its sounds (the music plays on awake), the start screen, the play
	// screen with the hearts, the pause button and the zombies (child n is Zombi...n: the ones the controller
	// names pay 1, 2 or 3 coins, 6 is one that must pass; queued above the view in three lanes, behind the
	// buttons, they come down one after another in index order), the pause, revive and end screens, the texts
	// (XMLMini) and the loader.
	static void ScenaSmash()
	{
		KameraZaIgru();
		var k = Add<glavnaKontrola>("GlavnaKontrola");
		Transform t = k.transform;
		k.KojaIgrica = 6;
		var zvuk = Add<KontrolaZvukaSmash>("KontrolaZvukaSmash", t);
		zvuk.Zvuci = ZvuciZaIgru(zvuk.transform, 8);
		zvuk.pozadinskaMuzika = Add<AudioSource>("Muzika", t);
		zvuk.pozadinskaMuzika.clip = new AudioClip();
		zvuk.pozadinskaMuzika.loop = true;
		zvuk.pozadinskaMuzika.Play();
		k.pocetniEkran = Obj("PocetniEkran", t);
		Kol("StartDugme", k.pocetniEkran.transform, 0f, -3f, 0f, 0.8f);
		k.gameplayEkran = Obj("GameplayEkran", t);
		k.holderZombija = Obj("HolderZombija", k.gameplayEkran.transform).transform;
		for (int i = 0; i < 81; i++)
		{
			string vrsta = i == 6 ? "ZombiPropus" : i == 16 || i == 44 ? "ZombiCikCak" : "ZombiObican";
			Kol(vrsta + i, k.holderZombija, i % 3 - 1f, 5.5f + i * 0.8f, 1f, 0.5f).AddComponent<kretanjeZombija>();
		}
		k.srca = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			k.srca[i] = Obj("Srce" + i, k.gameplayEkran.transform);
			k.srca[i].transform.position = new Vector3(-2.2f + i * 0.6f, 4.3f, 0f);
			k.srca[i].AddComponent<Animation>();
		}
		Kol("PauzaDugme", k.gameplayEkran.transform, 2.2f, 4.3f, 0f, 0.8f);
		k.pauzaEkran = Obj("PauzaEkran", t, false);
		Kol("ResumeDugme", k.pauzaEkran.transform, -1.3f, -3f, 0f, 0.8f);
		Kol("QuitDugme", k.pauzaEkran.transform, 1.3f, -3f, 0f, 0.8f);
		Kol("SoundOnOffDugme", k.pauzaEkran.transform, 0f, -3f, 0f, 0.8f);
		PauzaIgrice(k.pauzaEkran);
		k.krajEkran = Obj("KrajEkran", t, false);
		k.krajEkran.AddComponent<SmashKrajEkranDoubleCoins>().brojKoina = k.BrojSakupljenihNovcicaTXT = Add<TextMesh>("BrojNovcica", k.krajEkran.transform);
		Kol("RestartDugme", k.krajEkran.transform, -1.3f, -4f, 0f, 0.8f);
		Kol("QuitDugme", k.krajEkran.transform, 1.3f, -4f, 0f, 0.8f);
		Kol("LeaderboardDugme", k.krajEkran.transform, -1.3f, -2.8f, 0f, 0.8f);
		Kol("DoubleCoinsDugme", k.krajEkran.transform, 1.3f, -2.8f, 0f, 0.8f);
		k.revievEkran = Obj("RevievEkran", t, false);
		k.revievEkran.AddComponent<ReviveEkranSmash>();
		Kol("YesDugme", k.revievEkran.transform, -1.3f, -2f, 0f, 0.8f);
		Kol("NoDugme", k.revievEkran.transform, 1.3f, -2f, 0f, 0.8f);
		var xml = Add<XMLMini>("XMLMini");
		xml.Tekstovi = NatpisiZaIgru(xml.transform, 8);
		k.Loader = LoaderZaIgru();
		Inspektor.FillScene();
	}

	// Scene 14, Tap the Color: HolderTapTheColor holding only the 7 columns of 3 tiles Zaba<n> (holder[n]),
	// each tile with StanjeElementa and its animated picture; the palette, the HUD with the timer, the pause
	// (PauseScript), revive and end (KrajIgrice) screens, the sounds, the texts (XMLMiniTapTheColor) and the
	// loader. Active tiles stay within y -1.5..2.5; the buttons stand below them.
	static void ScenaTapTheColor()
	{
		KameraZaIgru();
		var k = Add<TapTheColorKontroler>("HolderTapTheColor");
		k.PaletaBoja = new Color32[] { new Color32(255, 0, 0, 255), new Color32(0, 0, 255, 255), new Color32(0, 255, 0, 255) };
		k.boje = new Color32[2];
		k.holder = new Transform[21];
		for (int c = 0; c < 7; c++)
		{
			Transform kolona = Obj("Kolona" + c, k.transform).transform;
			for (int r = 0; r < 3; r++)
			{
				var zaba = Kol("Zaba" + (c * 3 + r), kolona, 0f, -1.5f * r, 0f, 1f);
				zaba.AddComponent<StanjeElementa>();
				var slika = Obj("Slika", zaba.transform);
				slika.AddComponent<Animation>();
				slika.AddComponent<SpriteRenderer>();
				k.holder[c * 3 + r] = zaba.transform;
			}
		}
		var zvuci = ZvuciZaIgru(Obj("Zvuci").transform, 3);
		k.pozMuzika = zvuci[0];
		k.pozMuzika.loop = true;
		k.tapSound = zvuci[1];
		k.kadPogine = zvuci[2];
		GameObject loader = LoaderZaIgru(), hud = Obj("HUD");
		Kol("PauzaDugme", hud.transform, 8f, 4.3f, 0f, 0.8f);
		k.scoreHudTXT = Add<TextMesh>("ScoreHud", hud.transform);
		k.coinHudTXT = Add<TextMesh>("CoinHud", hud.transform);
		k.timerText = Add<TextMesh>("Timer", hud.transform);
		k.timerSkale = Obj("TimerSkala", hud.transform).transform;
		k.pauzaObjekat = Obj("PauzaEkran", null, false);
		var pauza = k.pauzaObjekat.AddComponent<PauseScript>();
		pauza.HUD = hud;
		pauza.loader = loader;
		pauza.pozZvuk = k.pozMuzika;
		Kol("ResumeDugme", pauza.transform, -1.5f, -3.5f, 0f, 0.8f);
		Kol("RestartDugme", pauza.transform, 0f, -3.5f, 0f, 0.8f);
		Kol("ExitDugme", pauza.transform, 1.5f, -3.5f, 0f, 0.8f);
		Kol("HowToDugme", pauza.transform, 3f, -3.5f, 0f, 0.8f);
		Kol("SoundOnOffDugme", pauza.transform, 4.5f, -3.5f, 0f, 0.8f);
		PauzaIgrice(k.pauzaObjekat);
		k.krajIgreEkran = Obj("KrajIgreEkran", null, false);
		var kraj = k.krajIgreEkran.AddComponent<KrajIgrice>();
		kraj.KojaIgrica = 8;
		kraj.loader = loader;
		kraj.pozadinskiZvuk = k.pozMuzika;
		kraj.brojKoina = k.ukupnoTXT = Add<TextMesh>("Ukupno", kraj.transform);
		k.scoreKrajTXT = Add<TextMesh>("ScoreKraj", kraj.transform);
		k.highScoreKrajTXT = Add<TextMesh>("HighScoreKraj", kraj.transform);
		Kol("RestartDugme", kraj.transform, -1.5f, -4.5f, 0f, 0.8f);
		Kol("QuitDugme", kraj.transform, 1.5f, -4.5f, 0f, 0.8f);
		Kol("LeaderboardDugme", kraj.transform, 3f, -4.5f, 0f, 0.8f);
		Kol("DoubleCoinsDugme", kraj.transform, 4.5f, -4.5f, 0f, 0.8f);
		k.revievEkran = Obj("RevievEkran", null, false);
		var xml = Add<XMLMiniTapTheColor>("XMLMiniTapTheColor");
		xml.Tekstovi = NatpisiZaIgru(xml.transform, 9);
		Inspektor.FillScene();
	}

	/// <summary>A mini game's camera: orthographic, tagged MainCamera, 10 units in front of the scene.</summary>
	static Camera KameraZaIgru()
	{
		var kamera = Add<Camera>("Main Camera");
		kamera.tag = "MainCamera";
		kamera.orthographic = true;
		kamera.transform.position = new Vector3(0f, 0f, -10f);
		return kamera;
	}

	/// <summary>The loader back to scene 2 (through scene 1), switched on when the player leaves the game.</summary>
	static GameObject LoaderZaIgru()
	{
		var loader = Obj("Loader", null, false);
		loader.AddComponent<LoaderMiniIgre>();
		return loader;
	}

	/// <summary>n sounds Zvuk0.. under parent, each with its clip.</summary>
	static AudioSource[] ZvuciZaIgru(Transform parent, int n)
	{
		var zvuci = new AudioSource[n];
		for (int i = 0; i < n; i++) (zvuci[i] = Add<AudioSource>("Zvuk" + i, parent)).clip = new AudioClip();
		return zvuci;
	}

	/// <summary>n labels with their renderers under a text parser, showing "x" at half size until the
	/// MiniIgrice table fills them.</summary>
	static TextMesh[] NatpisiZaIgru(Transform parent, int n)
	{
		var natpisi = new TextMesh[n];
		for (int i = 0; i < n; i++)
		{
			natpisi[i] = Add<TextMesh>("Tekst" + i, parent);
			natpisi[i].gameObject.AddComponent<MeshRenderer>();
			natpisi[i].text = "x";
			natpisi[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		}
		return natpisi;
	}
}
