using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Jobs 20-24: the mini-games screen, Flappy, WatchOut, Jumping and Catch the Cake.
public class MiniGames1Tests
{
	static T Nadji<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>An object with a box collider (a button or a body) at a local position.</summary>
	static GameObject Kol(string name, Transform parent, float x, float y, float z = 0f)
	{
		var go = Scene.Obj(name, parent);
		go.AddComponent<BoxCollider>();
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static List<string> Fejlovi() => Player.Log.FindAll(l => l.StartsWith("Error:"));

	static AudioSource[] Zvuci(Transform parent, int n)
	{
		var z = new AudioSource[n];
		for (int i = 0; i < n; i++) z[i] = Scene.Add<AudioSource>("Zvuk" + i, parent);
		return z;
	}

	// The MiniGames/Box prefab: a tile with its icon (0/0), download badge (0/2) and two labels (0/3, 0/4).
	static GameObject Kutija()
	{
		var box = new GameObject("Box");
		box.AddComponent<BoxCollider>();
		var ik = new GameObject("Ikonica");
		ik.transform.parent = box.transform;
		for (int i = 0; i < 5; i++)
		{
			var d = new GameObject("Deo" + i);
			d.transform.parent = ik.transform;
			if (i == 0) d.AddComponent<MeshRenderer>();
			if (i > 2) d.AddComponent<TextMesh>();
		}
		return box;
	}

	// Scene 2's parts for the mini-games screen: MiniGamesEkran on screen 4 with its tile holder and
	// labels, and the living room's MiniGamesDugme.
	static void MiniIgreUSceni()
	{
		var ekran = Nadji<KontrolaFullScreenEkrana>("KontrolaFullScreenEkrana").ekraniFullScreen[4];
		var m = ekran.AddComponent<MiniGamesEkran>();
		m.sliderHolderKretanje = Scene.Obj("SliderKretanje", ekran.transform).transform;
		m.sliderHolder = Scene.Obj("SliderHolder", m.sliderHolderKretanje).transform;
		m.sliderHolder.localPosition = new Vector3(0f, 0f, 10f);
		m.sliderHolder.localScale = new Vector3(0.07f, 0.07f, 1f);
		m.sliderHolder.gameObject.AddComponent<MiniIgreLokalizacija>().xml = Nadji<xmlParserText>("xmlParserText");
		m.HudCamera = Nadji<Camera>("HudKamera");
		m.kontrolaProtoka = Nadji<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		m.kojiZvuk = Nadji<KontrolaZvuka>("KontrolaZvuka");
		Kol("MiniGamesDugme", Nadji<KontrolaEkranaHUD>("KontrolaEkranaHUD").sobe2D[0].transform, 3f, -3f, 5f);
	}

	/// <summary>A returning player, with the mission list (scene 0's AchCounter) that the games report to.</summary>
	static void Povratnik()
	{
		Launch.Returning();
		var ach = Nadji<AchCounter>("AchCounter");
		for (int i = ach.spisakZadataka.Length; i <= 100; i++) ach.spisakZadataka.Add(new AchCounter.Zadaci());
	}

	/// <summary>A returning player's living room, with the mini-games screen in scene 2.</summary>
	static Camera DnevnaSaMiniIgrama()
	{
		Povratnik();
		Player.Prefabs["MiniGames/Box"] = Kutija();
		var s2 = Player.Scenes[2];
		Player.Scenes[2] = () => { s2(); MiniIgreUSceni(); };
		Player.Build(MiniIgreUSceni);
		return Nadji<Camera>("HudKamera");
	}

	static bool MiniIgreOtvorene() => Application.loadedLevel == 2 && GameObject.Find("4MiniGamesEkran") != null;

	// Job 20: the living room's button opens the mini-games screen; each built-in tile loads its game's
	// scene, whose loader brings the player back to the screen; a store tile opens through Komunikacija;
	// a tired pet gets the too-tired dialog instead of a game.
	[Fact]
	public void MiniGamesScreenLoadsEachTilesSceneAndTheLoaderComesBack()
	{
		Camera hud = DnevnaSaMiniIgrama();
		var ucitane = new List<int>();
		int[] sceneIgara = { 4, 12, 10, 9, 8, 5, 3, 7, 6, 11, 14 };
		foreach (int s in sceneIgara)
			Player.Scenes[s] = () => { ucitane.Add(Application.loadedLevel); Scene.Add<LoaderMiniIgre>("Loader"); Inspektor.FillScene(); };

		Player.Log.Clear();
		Player.Tap(hud, GameObject.Find("MiniGamesDugme"));
		Player.Run(0.2f);
		Assert.True(MiniIgreOtvorene());
		Transform plocice = GameObject.Find("SliderHolder").transform;
		Assert.Equal(16, plocice.childCount);
		Assert.Equal("Igra6", plocice.GetChild(6).name);
		Assert.False(string.IsNullOrEmpty(plocice.GetChild(6).GetChild(0).GetChild(3).GetComponent<TextMesh>().text));

		for (int n = 0; n < sceneIgara.Length; n++)
		{
			Player.Tap(hud, GameObject.Find("Igra" + n));
			Player.Run(1f);
			Assert.True(MiniIgreOtvorene(), "back from tile " + n);
		}
		Assert.Equal(sceneIgara, ucitane.ToArray());

		Player.Tap(hud, GameObject.Find("Igra11"));
		Player.Run(0.2f);
		Assert.Contains("OtvoriExternuIgru(com.example.petgame1)", Player.NativeCalls);

		Nadji<KontrolaEnergija>("KontrolaEnergija").SmanjiEnergijuSpavanje(100);
		Player.Tap(hud, GameObject.Find("Igra6"));
		Player.Run(0.5f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Konstante.toTiredIzMiniGames);
		Assert.True(GameObject.Find("2ToTiredDialog") != null);
		Assert.Empty(Fejlovi());
	}

	/// <summary>A tap on an empty spot of the screen.</summary>
	static void Dodir()
	{
		var s = new Vector3(5f, 5f, 0f);
		Player.Press(s); Player.Step();
		Player.Release(s); Player.Step();
	}

	static Camera Kamera()
	{
		var kam = Scene.Add<Camera>("Main Camera");
		kam.tag = "MainCamera";
		kam.orthographic = true;
		kam.transform.position = new Vector3(0f, 0f, -10f);
		return kam;
	}

	// Scene 3, Flappy: the controller Kontrola with the bird, the poles, the HUD with its pause button,
	// the pause menu (PauseScript), the revive screen and the end screen (KrajIgrice) with its loader.
	static void Flappy()
	{
		Kamera();
		var k = Scene.Add<Kontrola>("Kontrola");
		Transform t = k.transform;
		k.Ptica = Kol("Ptica", t, 0f, 0f);
		k.Ptica.AddComponent<Rigidbody>().isKinematic = true;
		k.MajmunCol = k.Ptica.GetComponent<BoxCollider>();
		k.MajmunSlika = Scene.Obj("MajmunSlika", k.Ptica.transform);
		k.MajmunSlika.AddComponent<KriviSe>();
		k.Bandere = Scene.Many("Bandera", 10, t);
		k.Bombone = Scene.Many("Bombona", 10, t);
		k.HUD = Scene.Obj("HUD", t);
		Kol("PauzaDugme", k.HUD.transform, 4f, 4f);
		var loader = Scene.Obj("Loader", null, false);
		loader.AddComponent<LoaderMiniIgre>();
		k.PauzaMeni = Scene.Obj("PauzaMeni", t, false);
		var pauza = k.PauzaMeni.AddComponent<PauseScript>();
		pauza.HUD = k.HUD;
		pauza.loader = loader;
		Kol("ResumeDugme", k.PauzaMeni.transform, -4f, 3f);
		k.KrajEkran = Scene.Obj("KrajEkran", t, false);
		var kraj = k.KrajEkran.AddComponent<KrajIgrice>();
		kraj.loader = loader;
		kraj.brojKoina = k.coinsWon = Scene.Add<TextMesh>("coinsWon", k.KrajEkran.transform);
		Kol("QuitDugme", k.KrajEkran.transform, -4f, 3f);
		k.revievEkran = Scene.Obj("revievEkran", t, false);
		k.revievEkran.AddComponent<ReviveEkranFlappy>();
		k.revievEkran.AddComponent<KontrolaPozadinskogZvuka>().pozadinskaMuz = pauza.pozZvuk = k.pozadinskaMuzika = Scene.Add<AudioSource>("Muzika", t);
		Kol("YesDugme", k.revievEkran.transform, -4f, 3f);
		Inspektor.FillScene();
	}

	// Job 21: Flappy from its tile. A tap starts the run, a tap flaps, the score rises on its timer
	// (first point after 4.75 s, then one every 1.75 s) and stands still while paused; the crash ends the
	// run with HighScoreFlappy and the score added to the coins, and Quit goes back to the mini games.
	[Fact]
	public void FlappyScoresOnItsTimerAndTheEndSavesHighScoreAndCoins()
	{
		Camera hud = DnevnaSaMiniIgrama();
		Player.Scenes[3] = Flappy;
		Player.Tap(hud, GameObject.Find("MiniGamesDugme"));
		Player.Run(0.2f);
		int koini = PlayerPrefs.GetInt("brojKoina");
		Player.Log.Clear();
		Player.Tap(hud, GameObject.Find("Igra6"));
		Player.Run(0.5f);
		Assert.Equal(3, Application.loadedLevel);
		var k = Nadji<Kontrola>("Kontrola");
		var ptica = k.Ptica.GetComponent<Rigidbody>();

		Dodir();
		Player.Run(0.5f);
		Assert.True(ptica.velocity.y < 0f);
		Dodir();
		Assert.True(ptica.velocity.y > 0f);
		Player.Run(4.25f);
		Assert.Equal("1", k.Broj.text);

		Player.Tap(Camera.main, GameObject.Find("PauzaDugme"));
		Assert.True(k.PauzaMeni.activeSelf);
		Player.Run(3f);
		Assert.Equal("1", k.Broj.text);
		Player.Tap(Camera.main, GameObject.Find("ResumeDugme"));
		Assert.False(k.PauzaMeni.activeSelf);
		Player.Run(1.8f);
		Assert.Equal("2", k.Broj.text);

		k.SendMessage("KrajIgre");
		Player.Run(1.1f);
		Assert.True(k.KrajEkran.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("HighScoreFlappy"));
		Assert.Equal(koini + 2, PlayerPrefs.GetInt("brojKoina"));
		Player.Tap(Camera.main, GameObject.Find("QuitDugme"));
		Player.Run(1f);
		Assert.True(MiniIgreOtvorene());
		Assert.Equal(koini + 2, Konstante.brojKoina);
		Assert.Empty(Fejlovi());
	}

	// Flappy with a video ready: the crash offers the revive screen; the watched video ends the run and
	// the end screen doubles the coins won.
	[Fact]
	public void FlappyReviveVideoDoublesTheCoins()
	{
		Povratnik();
		Player.Scenes[3] = Flappy;
		SceneManager.LoadScene(3);
		Player.Step();
		Player.Log.Clear();
		var k = Nadji<Kontrola>("Kontrola");
		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		int koini = PlayerPrefs.GetInt("brojKoina");
		Dodir();
		Player.Run(5f);
		k.SendMessage("KrajIgre");
		Player.Run(1.1f);
		Assert.True(k.revievEkran.activeSelf);
		Assert.False(k.KrajEkran.activeSelf);
		Player.Tap(Camera.main, GameObject.Find("YesDugme"));
		Assert.Contains("PustiVideoReklame(minigames)", Player.NativeCalls);
		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "minigames");
		Player.Run(0.2f);
		Assert.True(k.KrajEkran.activeSelf);
		Assert.Equal("2", k.coinsWon.text);
		Assert.Equal(koini + 2, PlayerPrefs.GetInt("brojKoina"));
		Assert.Empty(Fejlovi());
	}

	static TextMesh[] Tekstovi(Transform parent, int n)
	{
		var t = new TextMesh[n];
		for (int i = 0; i < n; i++)
		{
			t[i] = Scene.Add<TextMesh>("Tekst" + i, parent);
			t[i].gameObject.AddComponent<MeshRenderer>();
		}
		return t;
	}

	/// <summary>A trigger body: a trigger box with a kinematic rigidbody.</summary>
	static GameObject Okidac(string name, Transform parent, float x, float y)
	{
		var go = Kol(name, parent, x, y);
		go.GetComponent<BoxCollider>().isTrigger = true;
		go.AddComponent<Rigidbody>().isKinematic = true;
		return go;
	}

	// Scene 7, WatchOut: the tutorial (ObjasnjenjeWatch) that switches on Kontrola (KontrolaWatchOut); the
	// two sides Levo and Desno, each with a big figure and a small one (TriggerMali hit by a "Veliki"),
	// whose jump ends with the Hop event (ZavrshioSkok); SkriptaOpet at the edges; the effect, coin and
	// stars; the revive and end screens; the texts (XMLWatchOut).
	static void WatchOut()
	{
		Kamera();
		var k = Scene.Obj("Kontrola", null, false).AddComponent<KontrolaWatchOut>();
		var obj = Scene.Add<ObjasnjenjeWatch>("Objasnjenje");
		obj.Kontrola = k.gameObject;
		k.Levo = Scene.Obj("Levo").transform;
		k.Desno = Scene.Obj("Desno").transform;
		k.Delovi = new GameObject[4];
		string[] imena = { "LevoVeliki", "LevoMali", "DesnoVeliki", "DesnoMali" };
		for (int i = 0; i < 4; i++)
		{
			var deo = k.Delovi[i] = Scene.Obj(imena[i], i < 2 ? k.Levo : k.Desno, i == 0 || i == 3);
			deo.AddComponent<Animation>();
			deo.AddComponent<ZavrshioSkok>();
			if (i == 0 || i == 2) deo.AddComponent<BoxCollider>();
			else Okidac("Mali", deo.transform, 0f, 0f).AddComponent<TriggerMali>();
		}
		k.Levo.position = new Vector3(-8f, 1f, 0f);
		k.Desno.position = new Vector3(8f, 1f, 0f);
		k.Levo1 = k.Delovi[0]; k.Levo2 = k.Delovi[1]; k.Desno1 = k.Delovi[2]; k.Desno2 = k.Delovi[3];
		Okidac("OpetLevo", null, -11f, 1f).AddComponent<SkriptaOpet>();
		Okidac("OpetDesno", null, 11f, 1f).AddComponent<SkriptaOpet>();
		Scene.Obj("Efekat", Scene.Add<PustiEfekat>("PustiEfekat").transform, false);
		k.novcic = Scene.Obj("Novcic", null, false);
		Scene.Obj("Zvezda", k.novcic.transform);
		k.zvezdice = new GameObject("HolderZaZvezdiceWatchOut");
		k.zvezdice.AddComponent<KretanjeZvezdica>();
		Player.Prefabs["WatchOut/Zvezdice"] = k.zvezdice;
		k.HUD = Scene.Obj("HUD");
		k.PauzaEkran = Scene.Obj("PauzaEkran", null, false);
		k.revievEkran = Scene.Obj("revievEkran", null, false);
		k.revievEkran.AddComponent<ReviveEkranWatchOut>();
		Kol("NoDugme", k.revievEkran.transform, 0f, 3f);
		k.KrajEkran = Scene.Obj("KrajEkran", null, false);
		k.KrajEkran.AddComponent<KrajIgrice>();
		Scene.Add<XMLWatchOut>("XML").Tekstovi = Tekstovi(null, 11);
		Inspektor.FillScene();
	}

	// Job 22: WatchOut. After the tutorial's taps the sides run at each other; a tap on the small
	// figure's side makes it jump, and a jump that lets them pass scores 2; the next round, without a
	// jump, the big figure hits the small one: with a video ready the revive screen shows, and its No
	// ends the run with the coins and HighScoreWatch.
	[Fact]
	public void WatchOutScoresAPassedJumpAndAHitEndsTheRun()
	{
		Povratnik();
		Player.Scenes[7] = WatchOut;
		SceneManager.LoadScene(7);
		Player.Step();
		Player.Log.Clear();
		int koini = PlayerPrefs.GetInt("brojKoina");
		var k = Nadji<ObjasnjenjeWatch>("Objasnjenje").Kontrola.GetComponent<KontrolaWatchOut>();
		for (int i = 0; i < 4; i++) Dodir();
		Assert.True(k.gameObject.activeSelf);
		Assert.True(PlayerPrefs.HasKey("tutWatch"));

		while (k.Desno.position.x - k.Levo.position.x > 6f) Player.Step();
		bool levoVeliki = k.Delovi[0].activeSelf;
		GameObject skakac = k.Delovi[levoVeliki ? 3 : 1];
		var strana = new Vector3(levoVeliki ? 1275f : 5f, 5f, 0f);
		Player.Press(strana); Player.Step();
		Player.Release(strana);
		skakac.transform.localPosition = new Vector3(0f, 5f, 0f);   // the Skok clip lifts it
		Player.Run(0.6f);
		Assert.Equal("2", k.Brojka.text);
		skakac.transform.localPosition = Vector3.zero;
		skakac.SendMessage("Hop");

		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		Player.Run(3f);
		Assert.True(k.revievEkran.activeSelf);
		Player.Tap(Camera.main, GameObject.Find("NoDugme"));
		Player.Run(0.6f);
		Assert.True(k.KrajEkran.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("HighScoreWatch"));
		Assert.Equal(koini + 2, PlayerPrefs.GetInt("brojKoina"));
		Assert.Empty(Fejlovi());
	}

	static GameObject Deo2D(string name, Transform parent, float x, float y, float w = 1f, float h = 1f)
	{
		var go = Scene.Obj(name, parent);
		var kol = go.AddComponent<BoxCollider2D>();
		kol.isTrigger = true;
		kol.size = new Vector2(w, h);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	// Scene 8, Jumping: the pet kobeGlavni (Pudla) with its two sprites and its magnet area, the HUD's
	// pause button (HudSkripta), the platforms under KontrolaPlatformi (x, y pairs), a monster at
	// (0, cudoviste) and, with sitnice, a coin, a magnet and two bones (SveKoske) over the start.
	static System.Action Skakanje(bool sitnice, float cudoviste, params float[] platforme) => () =>
	{
		Kamera();
		var pas = Scene.Add<Pudla>("kobeGlavni");
		pas.gameObject.AddComponent<Rigidbody2D>();
		pas.gameObject.AddComponent<BoxCollider2D>();
		pas.ManjaPudla = Scene.Obj("ManjaPudla", pas.transform);
		pas.ManjaPudla.AddComponent<Animator>();
		Scene.Obj("Senka", pas.transform);
		pas.MagnetColl = Deo2D("MagnetColl", pas.transform, 0f, 0f, 5f, 5f);
		pas.MagnetColl.SetActive(false);
		pas.transform.position = new Vector3(0f, 1f, 0f);
		pas.Zvuci = Zvuci(pas.transform, 8);
		pas.HUD = Scene.Obj("HUD");
		pas.HUD.AddComponent<HudSkripta>();
		Kol("PauzaDugme", pas.HUD.transform, 2f, 4f);
		pas.Kontrola = Scene.Add<KontrolaPlatformi>("Platforme");
		for (int i = 0; i < platforme.Length; i += 2)
			Deo2D("PlatformaDete", Scene.Obj("Platforma", pas.Kontrola.transform).transform, 0f, 0f, 1.2f, 0.3f).transform.parent.position = new Vector3(platforme[i], platforme[i + 1], 0f);
		Deo2D("Monster", Scene.Obj("Cudoviste").transform, 0f, cudoviste);
		if (sitnice)
		{
			Transform t = Scene.Obj("Pocetak").transform;
			Deo2D("CoinJedan", t, 0f, 2.2f);
			Deo2D("Magnet", t, 0f, 3.5f);
			Deo2D("Koska", t, 0f, 5f).AddComponent<SveKoske>();
			Deo2D("Koska", t, 2f, 4f).AddComponent<SveKoske>();
		}
		Inspektor.FillScene();
	};

	// Job 23: Jumping. Tilting toward the next platform, the pet bounces up through a coin, a magnet and
	// two bones (the far one flies to it), climbs past the first platforms onto the ones KontrolaPlatformi
	// places above as it passes each 5 units, pauses and resumes (HudSkripta, Odpauziraj), and dies on
	// the monster: the coin and the best PoeniBroj are saved.
	[Fact]
	public void JumpingClimbsOnThePlacedPlatformsAndDiesOnTheMonster()
	{
		Povratnik();
		Player.ScreenSize(720, 1280);   // Jumping is played upright
		Random.InitState(8);
		Player.Scenes[8] = Skakanje(true, 35f, 0f, 0f, 0f, 2.5f, 1.5f, 5f, -1.5f, 7.5f, 1f, 10f, -1f, 12.5f, 1.5f, 15f);
		SceneManager.LoadScene(8);
		Player.Step();
		Player.Log.Clear();
		int koini = PlayerPrefs.GetInt("brojKoina");
		var pas = Nadji<Pudla>("kobeGlavni");
		var rb = pas.GetComponent<Rigidbody2D>();
		Transform platforme = pas.Kontrola.transform, cudoviste = GameObject.Find("Monster").transform;
		float najvise = 0f;
		for (int i = 0; i < 3600 && !Pudla.Mrtav; i++)
		{
			if (i == 300)
			{
				Player.Tap(Camera.main, GameObject.Find("PauzaDugme"));
				Vector3 gde = pas.transform.position;
				Player.Run(1f);
				Assert.True(pas.PauzaEkran.activeSelf);
				Assert.Equal(gde, pas.transform.position);
				pas.Odpauziraj();
				Assert.Equal(1f, Time.timeScale);
			}
			// The player tilts toward the highest platform the pet can still land on, or into the monster.
			float y = pas.transform.position.y, vrh = y + (rb.velocity.y > 0f ? rb.velocity.y * rb.velocity.y / 40f : 0f);
			float cx = pas.transform.position.x, najvisa = float.MinValue;
			if (cudoviste.position.y > y && cudoviste.position.y < vrh + 0.9f) cx = cudoviste.position.x;
			else foreach (Transform pl in platforme)
				if (pl.position.y < vrh - 0.7f && pl.position.y > najvisa) { najvisa = pl.position.y; cx = pl.position.x; }
			Player.Acceleration = new Vector3(Mathf.Clamp((cx - pas.transform.position.x) * 6f, -1f, 1f), 0f, 0f);
			Player.Step();
			najvise = Mathf.Max(najvise, y);
		}
		Assert.True(pas.GameOverEkran.activeSelf);
		Assert.True(najvise > 30f);
		Assert.True(Pudla.PoeniBroj > 0f);
		Assert.Equal((int)Pudla.PoeniBroj, PlayerPrefs.GetInt("PoeniBroj"));
		Assert.Equal(koini + 1, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(2, SveKoske.BrojKoske);
		Assert.Empty(Fejlovi());
	}

	// Slip mended: Pudla's monster checks read the chosen pet (OdabranaPudla). Pet 2 bumps into a monster
	// unharmed; another pet dies on it, here with a video ready, so the revive offer shows and the
	// scene's No button (PotvrdioSmrt) ends the run.
	[Fact]
	public void JumpingPetTwoIsSafeFromMonsters()
	{
		Povratnik();
		Player.ScreenSize(720, 1280);
		Player.Scenes[8] = Skakanje(false, 3f, 0f, 0f);
		PlayerPrefs.SetInt("OdabranaPudla", 2);
		SceneManager.LoadScene(8);
		Player.Run(2f);
		var pas = Nadji<Pudla>("kobeGlavni");
		Assert.False(Pudla.Mrtav);
		Assert.False(pas.revievEkran.activeSelf || pas.GameOverEkran.activeSelf);

		PlayerPrefs.SetInt("OdabranaPudla", 0);
		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		SceneManager.LoadScene(8);
		Player.Run(2f);
		pas = Nadji<Pudla>("kobeGlavni");
		Assert.True(Pudla.Mrtav);
		Assert.True(pas.revievEkran.activeSelf);
		pas.PotvrdioSmrt();
		Assert.True(pas.GameOverEkran.activeSelf);
		Assert.True(PlayerPrefs.GetInt("PoeniBroj") >= 20);
		Assert.Equal((int)Pudla.PoeniBroj, PlayerPrefs.GetInt("PoeniBroj"));
	}

	static GameObject Zid(string name, float x, float y, float w, float h)
	{
		var go = Deo2D(name, null, x, y, w, h);
		go.GetComponent<BoxCollider2D>().isTrigger = false;
		return go;
	}

	static GameObject Metak(string put)
	{
		var metak = new GameObject("Banana");
		metak.AddComponent<KretanjeBanana>();
		metak.AddComponent<BoxCollider2D>().isTrigger = true;
		metak.AddComponent<Rigidbody2D>().isKinematic = true;
		return Player.Prefabs[put] = metak;
	}

	// Scene 9, Catch the Cake: EkraniMajmuni (kontrolaEkrana) with its screens 0 tutorial, 1 end
	// (KrajIgreEkran), 2 pause, 3 GamePlay (kontrolaMajmuni) and 4 revive; the launcher sfera, the two
	// monkeys and the walls (GranicaLevo, GranicaDesno, and the top), the shot prefabs, sounds and texts.
	static void CatchTheCake()
	{
		Kamera();
		var e = Scene.Add<kontrolaEkrana>("EkraniMajmuni");
		e.pustiZvuk = Scene.Add<kontrolaZvukaMajmuni>("Zvuci");
		e.pustiZvuk.Zvuci = Zvuci(e.pustiZvuk.transform, 9);
		e.ekraniSvi = new[] { Scene.Obj("TutorijalEkran", null, false), Scene.Obj("KrajEkran", null, false),
			Scene.Obj("PauzaEkran", null, false), Scene.Obj("GamePlay", null, false), Scene.Obj("ReviveEkran", null, false) };
		e.ekraniSvi[0].AddComponent<TutorijalEkran>();
		Kol("xDugmeTutEkran", e.ekraniSvi[0].transform, 2f, 4f);
		var kraj = e.ekraniSvi[1].AddComponent<KrajIgreEkran>();
		kraj.loader = Scene.Obj("Loader", null, false);
		kraj.loader.AddComponent<LoaderMiniIgre>();
		Kol("QuitDugme", e.ekraniSvi[1].transform, 2f, 4f);
		e.ekraniSvi[2].AddComponent<PauzaEkranMajmuni>();
		Kol("ResumeDugme1", e.ekraniSvi[2].transform, 2f, 4f);
		e.ekraniSvi[4].AddComponent<ReviveEkranMajmuni>();
		Kol("NoDugme", e.ekraniSvi[4].transform, 2f, 4f);
		var k = e.glavnaKontrola = e.ekraniSvi[3].AddComponent<kontrolaMajmuni>();
		k.Hud = Scene.Obj("Hud");
		Kol("PauzaDugme", k.Hud.transform, -2f, 5f);
		k.sfera = Scene.Obj("Sfera");
		k.sfera.transform.position = new Vector3(0f, -3f, 0f);
		k.sfera.AddComponent<Animation>();
		k.pozNisana = Scene.Obj("Nisan").transform;
		k.pozNisana.position = new Vector3(0f, -2.5f, 0f);
		k.MajmuniAnimacija = Scene.Obj("MajmuniAnimacija");
		k.MajmuniAnimacija.AddComponent<Animation>();
		k.brojMetkovatxt = Tekstovi(null, 1)[0];
		k.metakPrefab = Metak("Majmuni/Banana");
		k.metakSmanjivanjePrefab = Metak("Majmuni/BananaSmanji");
		k.bombaPrefab = Metak("Majmuni/Bomba");
		k.MajmunDole = Zid("MajmunDole", 0f, 2f, 1.6f, 0.35f);
		k.MajmunGore = Zid("MajmunGore", 0f, 4f, 1.6f, 0.35f);
		foreach (var m in new[] { k.MajmunDole, k.MajmunGore })
		{
			m.AddComponent<Animation>();
			m.AddComponent<Rigidbody2D>().isKinematic = true;
		}
		var dole = k.MajmunDole.AddComponent<kretanjeMajmunaDole>();
		dole.majmun = k.MajmunDole;
		dole.kolMajmun = k.MajmunDole.GetComponent<BoxCollider2D>();
		var gore = k.MajmunGore.AddComponent<kretanjeMajmunaGore>();
		gore.majmun = k.MajmunGore;
		gore.kolMajmun = k.MajmunGore.GetComponent<BoxCollider2D>();
		Zid("KolGranicaLevo", -2.5f, 0f, 0.5f, 20f).AddComponent<GranicaLevo>();
		Zid("KolGranicaDesno", 2.5f, 0f, 0.5f, 20f).AddComponent<GranicaDesno>();
		Zid("KolGranicaGore", 0f, 7f, 10f, 0.5f);
		Scene.Add<xmlParserMajmuni>("Tekstovi").Tekstovi = Tekstovi(null, 10);
		Inspektor.FillScene();
	}

	/// <summary>Waits for the launcher to turn to the angle, then taps to shoot.</summary>
	static void PucajPod(kontrolaMajmuni k, float ugao)
	{
		for (int i = 0; i < 600 && Mathf.Abs(Mathf.Repeat(k.sfera.transform.eulerAngles.z - ugao + 180f, 360f) - 180f) > 2f; i++) Player.Step();
		Dodir();
		Player.Run(1f);
	}

	// Job 24: Catch the Cake. Past the tutorial, a shot at the monkey scores 1 and 2 coins, the pause
	// holds the launcher, and a shot at the wall is a miss that ends the run: KrajIgreEkran saves
	// ScoreMajmuni and the coins, and Quit goes back to the main game.
	[Fact]
	public void CatchTheCakeHitScoresAndAMissEndsTheRun()
	{
		Povratnik();
		Random.InitState(9);
		Player.Scenes[9] = CatchTheCake;
		SceneManager.LoadScene(9);
		Player.Run(0.1f);
		Player.Log.Clear();
		int koini = PlayerPrefs.GetInt("brojKoina");
		Player.Tap(Camera.main, GameObject.Find("xDugmeTutEkran"));
		var k = Nadji<kontrolaMajmuni>("GamePlay");
		PucajPod(k, 90f);
		Assert.Equal("1", k.HudScoreTXT.text);
		Assert.Equal("2", k.HudCoinsTXT.text);

		Player.Tap(Camera.main, GameObject.Find("PauzaDugme"));
		float ugao = k.sfera.transform.eulerAngles.z;
		Player.Run(1f);
		Assert.Equal(ugao, k.sfera.transform.eulerAngles.z);
		Player.Tap(Camera.main, GameObject.Find("ResumeDugme1"));
		Assert.True(k.gameObject.activeSelf);

		PucajPod(k, 30f);
		Player.Run(2f);
		Assert.NotNull(GameObject.Find("KrajEkran"));
		Assert.Equal(2, PlayerPrefs.GetInt("ScoreMajmuni"));
		Assert.Equal(koini + 2, PlayerPrefs.GetInt("brojKoina"));
		Assert.Empty(Fejlovi());
		Player.Tap(Camera.main, GameObject.Find("QuitDugme"));
		Player.Run(1f);
		Assert.Equal(2, Application.loadedLevel);
	}

	// Catch the Cake with a video ready: a miss offers the revive screen, and its No ends the run.
	[Fact]
	public void CatchTheCakeMissWithAVideoOffersTheReviveScreen()
	{
		Povratnik();
		Player.Scenes[9] = CatchTheCake;
		SceneManager.LoadScene(9);
		Player.Run(0.1f);
		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		Player.Tap(Camera.main, GameObject.Find("xDugmeTutEkran"));
		PucajPod(Nadji<kontrolaMajmuni>("GamePlay"), 30f);
		Assert.NotNull(GameObject.Find("ReviveEkran"));
		Assert.Null(GameObject.Find("KrajEkran"));
		Player.Tap(Camera.main, GameObject.Find("NoDugme"));
		Player.Run(2.1f);
		Assert.NotNull(GameObject.Find("KrajEkran"));
		Assert.Equal(1, PlayerPrefs.GetInt("ScoreMajmuni"));
	}
}
