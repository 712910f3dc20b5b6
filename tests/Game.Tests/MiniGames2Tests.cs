using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Jobs 25-28: Smash, Tap the Color, Snake and the mini-game texts.
public class MiniGames2Tests
{
	static T Nadji<T>(string name) => GameObject.Find(name).GetComponent<T>();

	static GameObject Kol(string name, Transform parent, float x, float y)
	{
		var go = Scene.Obj(name, parent);
		go.AddComponent<BoxCollider>();
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static List<string> Fejlovi() => Player.Log.FindAll(l => l.StartsWith("Error:"));

	static AudioSource[] Zvuci(Transform parent, int n)
	{
		var z = new AudioSource[n];
		for (int i = 0; i < n; i++) (z[i] = Scene.Add<AudioSource>("Zvuk" + i, parent)).clip = new AudioClip();
		return z;
	}

	/// <summary>Labels with their renderers, showing "x" at half size until a table fills them.</summary>
	static TextMesh[] Tekstovi(Transform parent, int n)
	{
		var t = new TextMesh[n];
		for (int i = 0; i < n; i++)
		{
			t[i] = Scene.Add<TextMesh>("Tekst" + i, parent);
			t[i].gameObject.AddComponent<MeshRenderer>();
			t[i].text = "x";
			t[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		}
		return t;
	}

	static Camera Kamera()
	{
		var kam = Scene.Add<Camera>("Main Camera");
		kam.tag = "MainCamera";
		kam.orthographic = true;
		kam.transform.position = new Vector3(0f, 0f, -10f);
		return kam;
	}

	/// <summary>A returning player with scene 0's mission list, and the given scene loaded.</summary>
	static void Ucitaj(int scena, System.Action gradi)
	{
		Launch.Returning();
		var ach = Nadji<AchCounter>("AchCounter");
		for (int i = ach.spisakZadataka.Length; i <= 100; i++) ach.spisakZadataka.Add(new AchCounter.Zadaci());
		Player.Scenes[scena] = gradi;
		Player.Log.Clear();
		SceneManager.LoadScene(scena);
		Player.Step();
		Player.Step();
	}

	// Scene 10, Smash: GlavnaKontrola with its sounds (the music plays on awake), the start screen, the
	// play screen with the hearts, the pause button and the zombie holder (child n is Zombi...n; 5 is a
	// coin zombie, 6 one that must pass), the pause, revive and end screens, and the loader.
	static void Smash()
	{
		Camera kam = Kamera();
		var k = Scene.Add<glavnaKontrola>("GlavnaKontrola");
		Transform t = k.transform;
		k.pustiZvuk = Scene.Add<KontrolaZvukaSmash>("KontrolaZvukaSmash", t);
		k.pustiZvuk.Zvuci = Zvuci(k.pustiZvuk.transform, 8);
		k.pustiZvuk.pozadinskaMuzika = Scene.Add<AudioSource>("Muzika", t);
		k.pustiZvuk.pozadinskaMuzika.clip = new AudioClip();
		k.pustiZvuk.pozadinskaMuzika.loop = true;
		k.pustiZvuk.pozadinskaMuzika.Play();
		k.pocetniEkran = Scene.Obj("PocetniEkran", t);
		Kol("StartDugme", k.pocetniEkran.transform, 0f, -3f);
		k.gameplayEkran = Scene.Obj("GameplayEkran", t);
		k.holderZombija = Scene.Obj("HolderZombija", k.gameplayEkran.transform).transform;
		for (int i = 0; i < 7; i++) Kol((i == 6 ? "ZombiPropus" : "ZombiObican") + i, k.holderZombija, 1.5f * i - 4.5f, 0f).AddComponent<kretanjeZombija>();
		k.srca = new GameObject[5];
		for (int i = 0; i < 5; i++) (k.srca[i] = Scene.Obj("Srce" + i, k.gameplayEkran.transform)).AddComponent<Animation>();
		Kol("PauzaDugme", k.gameplayEkran.transform, 4f, 4f);
		k.pauzaEkran = Scene.Obj("PauzaEkran", t, false);
		Kol("ResumeDugme", k.pauzaEkran.transform, -4f, 3f);
		k.krajEkran = Scene.Obj("KrajEkran", t, false);
		k.krajEkran.AddComponent<SmashKrajEkranDoubleCoins>().brojKoina = k.BrojSakupljenihNovcicaTXT = Scene.Add<TextMesh>("BrojNovcica", k.krajEkran.transform);
		Kol("RestartDugme", k.krajEkran.transform, -4f, -3f);
		k.revievEkran = Scene.Obj("RevievEkran", t, false);
		k.revievEkran.AddComponent<ReviveEkranSmash>().HudCamera = kam;
		Kol("YesDugme", k.revievEkran.transform, -4f, -3f);
		k.Loader = Scene.Obj("Loader", null, false);
		k.Loader.AddComponent<LoaderMiniIgre>();
		Inspektor.FillScene();
	}

	// Job 25: Smash. Touches hit the zombies (a hit one leaves and cannot be hit again, nothing is hit
	// while paused), a coin zombie pays after half a second, pause freezes time and the music; five
	// misses take the hearts and end the run with Score and the coins saved.
	[Fact]
	public void SmashTouchesHitTheZombiesAndFiveMissesEndTheRun()
	{
		Ucitaj(10, Smash);
		int koini = PlayerPrefs.GetInt("brojKoina");
		var k = Nadji<glavnaKontrola>("GlavnaKontrola");
		Camera kam = Camera.main;
		AudioSource muzika = k.pustiZvuk.pozadinskaMuzika;
		Assert.True(k.pocetniEkran.activeSelf);
		Player.Tap(kam, GameObject.Find("StartDugme"));
		Assert.True(k.gameplayEkran.activeSelf);

		GameObject novcic = GameObject.Find("ZombiObican5");
		Player.Tap(kam, novcic);
		Player.Tap(kam, novcic);
		Player.Tap(kam, GameObject.Find("ZombiObican1"));
		Assert.Equal("2", k.brojUbistvaTXT.text);
		Assert.True(k.pustiZvuk.Zvuci[6].isPlaying && k.pustiZvuk.Zvuci[0].isPlaying);
		Player.Run(0.6f);
		Assert.False(novcic.activeSelf);
		Assert.Equal("1", k.brojCoinaTXT.text);

		Player.Tap(kam, GameObject.Find("PauzaDugme"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(muzika.isPlaying);
		Player.Tap(kam, GameObject.Find("ZombiObican2"));
		Player.Tap(kam, GameObject.Find("ResumeDugme"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(muzika.isPlaying);
		Assert.Equal("2", k.brojUbistvaTXT.text);

		for (int i = 0; i < 5; i++) k.SendMessage("PodesiBrojPromasaja");   // the zombies' escape event
		Player.Run(1f);
		Assert.All(k.srca, s => Assert.False(s.activeSelf));
		Assert.True(k.krajEkran.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("Score"));
		Assert.Equal(koini + 1, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("1", k.BrojSakupljenihNovcicaTXT.text);
		Assert.Empty(Fejlovi());
	}

	// Smash with a video ready: hitting the zombie that must pass ends the run on the revive screen; the
	// watched video ends it with the coins doubled, and Restart goes straight into play.
	[Fact]
	public void SmashReviveVideoDoublesTheCoinsAndRestartSkipsTheStartScreen()
	{
		Ucitaj(10, Smash);
		var kom = GameObject.Find("Komunikacija");
		kom.SendMessage("ProverioVideoReklame", "ima");
		int koini = PlayerPrefs.GetInt("brojKoina");
		var k = Nadji<glavnaKontrola>("GlavnaKontrola");
		Camera kam = Camera.main;
		Player.Tap(kam, GameObject.Find("StartDugme"));
		Player.Tap(kam, GameObject.Find("ZombiObican5"));
		Player.Run(0.6f);
		Player.Tap(kam, GameObject.Find("ZombiPropus6"));
		Player.Run(0.7f);
		Assert.True(k.revievEkran.activeSelf);
		Assert.False(k.krajEkran.activeSelf);
		Player.Tap(kam, GameObject.Find("YesDugme"));
		Assert.Contains("PustiVideoReklame(minigames)", Player.NativeCalls);
		kom.SendMessage("OdgledaoVideoReklame", "minigames");
		Player.Run(0.2f);
		Assert.True(k.krajEkran.activeSelf);
		Assert.Equal("2", k.BrojSakupljenihNovcicaTXT.text);
		Assert.Equal(koini + 2, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(2, PlayerPrefs.GetInt("Score"));

		Player.Run(1f);
		Player.Tap(kam, GameObject.Find("RestartDugme"));
		Player.Step();
		k = Nadji<glavnaKontrola>("GlavnaKontrola");
		Assert.True(k.gameplayEkran.activeSelf);
		Assert.False(k.pocetniEkran.activeSelf);
		Assert.Empty(Fejlovi());
	}

	// Scene 14, Tap the Color: HolderTapTheColor with 7 columns of 3 tiles Zaba<n> (holder[n]), each
	// with StanjeElementa and its animated picture, the palette, and the texts (XMLMiniTapTheColor).
	static void TapTheColor()
	{
		Kamera();
		var k = Scene.Add<TapTheColorKontroler>("HolderTapTheColor");
		k.PaletaBoja = new Color32[] { new Color32(255, 0, 0, 255), new Color32(0, 0, 255, 255), new Color32(0, 255, 0, 255) };
		k.boje = new Color32[2];
		k.holder = new Transform[21];
		for (int c = 0; c < 7; c++)
		{
			Transform kolona = Scene.Obj("Kolona" + c, k.transform).transform;
			for (int r = 0; r < 3; r++)
			{
				var zaba = Kol("Zaba" + (c * 3 + r), kolona, 0f, -1.5f * r);
				zaba.AddComponent<StanjeElementa>();
				var slika = Scene.Obj("Slika", zaba.transform);
				slika.AddComponent<Animation>();
				slika.AddComponent<SpriteRenderer>();
				k.holder[c * 3 + r] = zaba.transform;
			}
		}
		Scene.Add<XMLMiniTapTheColor>("XML").Tekstovi = Tekstovi(null, 9);
		Inspektor.FillScene();
	}

	// Job 26: Tap the Color. Taps on the tiles unlike the first flip them to its state and colour; the
	// matched grid scores, brings the next grid (3 coins) and adds a second, so the timer ends after
	// more than 10 s with scoreTapTheColor and the coins saved.
	[Fact]
	public void TapTheColorMatchedGridScoresAndTheTimersEndSavesScoreAndCoins()
	{
		Ucitaj(14, TapTheColor);
		float pocetak = Time.time;
		int koini = PlayerPrefs.GetInt("brojKoina");
		var k = Nadji<TapTheColorKontroler>("HolderTapTheColor");
		bool plavo = k.holder[0].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa();
		var drugi = new List<Transform>();
		foreach (Transform z in k.holder)
			if (z.gameObject.activeSelf && z.GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa() != plavo) drugi.Add(z);
		Assert.NotEmpty(drugi);
		foreach (Transform z in drugi) Player.Tap(k.HudCamera, z.gameObject);
		Player.Run(0.3f);
		foreach (Transform z in drugi)
		{
			Assert.Equal(plavo, z.GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa());
			Assert.Equal(k.boje[plavo ? 0 : 1], (Color32)z.GetChild(0).GetComponent<SpriteRenderer>().color);
		}
		int skor = int.Parse(k.scoreHudTXT.text);
		Assert.True(skor >= 4 * drugi.Count);
		Player.Run(0.8f);
		Assert.Equal("3", k.coinHudTXT.text);

		while (!k.krajIgreEkran.activeSelf && Time.time - pocetak < 15f) Player.Step();
		Assert.True(Time.time - pocetak > 10.9f);
		Assert.Equal(skor, PlayerPrefs.GetInt("scoreTapTheColor"));
		Assert.Equal(koini + 3, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(skor.ToString(), k.scoreKrajTXT.text);
		Assert.Empty(Fejlovi());
	}

	// Scene 6, Snake: KontrolaProtokaKrozEkraneZmija with its theme, HUD and controls, the screens (0
	// revive, 1 end with KrajIgrice), the dialogs (0 pause, PauzaEkran), the board's control, the
	// sounds and the texts.
	static void Zmija()
	{
		Kamera();
		var p = Scene.Add<KontrolaProtokaKrozEkraneZmija>("KontrolaProtokaKrozEkraneZmija");
		Transform t = p.transform;
		p.teme = new[] { Scene.Obj("Tema0", t, false) };
		p.ceoHUD = Scene.Obj("CeoHUD", t);
		p.kontroleSve = Scene.Obj("KontroleSve", t, false);
		p.loader = Scene.Obj("Loader", null, false);
		p.loader.AddComponent<LoaderMiniIgre>();
		Scene.Add<KontrolaMatriceExpert>("KontrolaMatriceExpert");
		p.ekrani = Scene.Add<KontrolaEkranaZmija>("Ekrani", t);
		p.ekrani.ekrani = Scene.Many("Ekran", 2, p.ekrani.transform);
		var kraj = p.ekrani.ekrani[1].AddComponent<KrajIgrice>();
		kraj.brojKoina = p.brojOsvojenihCoina = Scene.Add<TextMesh>("BrojOsvojenihCoina", kraj.transform);
		kraj.loader = p.loader;
		p.dijalozi = Scene.Add<KontrolaDijalogaZmija>("Dijalozi", t);
		var pauza = Scene.Obj("PauzaDijalog", p.dijalozi.transform, false);
		p.dijalozi.dijaloziSvi = new[] { pauza };
		pauza.AddComponent<PauzaEkran>().ceoHUD = p.ceoHUD;
		Kol("ResumeDugme1", pauza.transform, -3f, 3f);
		Kol("RestartDugme", pauza.transform, 0f, 3f);
		Scene.Add<ZvuciSveZmija>("ZvuciSveZmija").zvuciSvi = Zvuci(null, 2);
		Scene.Add<xmlSnake>("XML").Tekstovi = Tekstovi(null, 8);
		Inspektor.FillScene();
	}

	// Job 27: Snake. The run starts; the pause dialog stops time and hides the HUD, Resume runs it on;
	// Restart from the pause starts the new run unfrozen; when the board (not in src) ends the run the
	// revive screen shows, and the watched video brings the end screen with the coins doubled and
	// highscoreZmija saved.
	[Fact]
	public void SnakePausesResumesAndOziviAfterAVideoEndsWithDoubleCoins()
	{
		Ucitaj(6, Zmija);
		int koini = PlayerPrefs.GetInt("brojKoina");
		var p = Nadji<KontrolaProtokaKrozEkraneZmija>("KontrolaProtokaKrozEkraneZmija");
		Assert.True(p.kontroleSve.activeSelf && p.teme[0].activeSelf);
		Assert.False(p.ekrani.ekrani[0].activeSelf || p.ekrani.ekrani[1].activeSelf);

		p.UpaliPauzaDijalog();   // the HUD's pause button
		GameObject pauza = p.dijalozi.dijaloziSvi[0];
		Assert.True(pauza.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(p.ceoHUD.activeSelf);
		Player.Tap(Camera.main, GameObject.Find("ResumeDugme1"));
		Assert.False(pauza.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(p.ceoHUD.activeSelf);

		p.UpaliPauzaDijalog();
		Player.Tap(Camera.main, GameObject.Find("RestartDugme"));
		Player.Step();
		p = Nadji<KontrolaProtokaKrozEkraneZmija>("KontrolaProtokaKrozEkraneZmija");
		Assert.Equal(1f, Time.timeScale);

		KomunikacijaZmija.trenutanSkor = 7;
		KomunikacijaZmija.brojKoina = 3;
		p.UpaliReviveEkran();
		Assert.True(p.ekrani.ekrani[0].activeSelf);
		Assert.False(p.kontroleSve.activeSelf);
		var kom = GameObject.Find("Komunikacija");
		kom.SendMessage("PustiVideoReklame", "minigames");   // the revive screen's Yes
		kom.SendMessage("OdgledaoVideoReklame", "minigames");
		Player.Run(0.2f);
		Assert.True(p.ekrani.ekrani[1].activeSelf);
		Assert.False(p.ekrani.ekrani[0].activeSelf);
		Assert.Equal(7, PlayerPrefs.GetInt("highscoreZmija"));
		Assert.Equal(koini + 6, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("6", p.brojOsvojenihCoina.text);
		Assert.Empty(Fejlovi());
	}

	static T Parser<T>(int n) where T : MonoBehaviour
	{
		T c = Scene.Add<T>(typeof(T).Name);
		typeof(T).GetField("Tekstovi").SetValue(c, Tekstovi(c.transform, n));
		return c;
	}

	// Job 28: each mini game's labels take the text and scale of their MiniIgrice entries in the chosen
	// language; a language without a table leaves them as they were (the load fails, as the code says).
	[Fact]
	public void MiniGameLabelsComeFromTheChosenLanguagesTable()
	{
		Launch.Returning();
		Player.Log.Clear();
		PlayerPrefs.SetString("jezik", "Francuski");
		var parseri = new List<MonoBehaviour>();
		Player.Build(() =>
		{
			parseri.Add(Parser<IksOksXML>(9));
			parseri.Add(Parser<XMLMini>(8));
			parseri.Add(Parser<XMLWatchOut>(11));
			parseri.Add(Parser<xmlParserMajmuni>(10));
			parseri.Add(Parser<XMLMiniTapTheColor>(9));
			parseri.Add(Parser<xmlSnake>(8));
			Inspektor.FillScene();
		});
		Player.Step();
		var tabela = new XmlDocument();
		tabela.LoadXml(Resources.Load<TextAsset>("Lokalizacija/MiniIgrice/Francuski").text);
		foreach (MonoBehaviour p in parseri)
		{
			var brojke = (int[])p.GetType().GetField("brojkeZaTekstove", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p);
			var tekstovi = (TextMesh[])p.GetType().GetField("Tekstovi").GetValue(p);
			for (int i = 0; i < tekstovi.Length; i++)
			{
				XmlNode unos = tabela.FirstChild.ChildNodes[brojke[i]];
				Assert.Equal(unos.InnerText, tekstovi[i].text);
				Assert.Equal(float.Parse(unos.Attributes[0].Value), tekstovi[i].transform.localScale.x);
			}
		}

		Assert.Empty(Fejlovi());

		PlayerPrefs.SetString("jezik", "Klingonski");
		xmlSnake snake = null;
		Player.Build(() => { snake = Parser<xmlSnake>(8); Inspektor.FillScene(); });
		Player.Step();
		Assert.Equal("x", snake.Tekstovi[0].text);
		Assert.Contains(Player.Log, l => l.StartsWith("Error:") && l.Contains("NullReference"));
	}
}
