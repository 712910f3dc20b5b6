using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using UnityEngine;
using Xunit;

// Smash, Tap the Color, Snake and the mini-game texts.
public class MiniGames2Tests
{
	static T Nadji<T>(string name) => GameObject.Find(name).GetComponent<T>();


	/// <summary>Loads mini-game scene n from where the player is, as the mini-games tile does, and runs
	/// its first frames.</summary>
	static void Ucitaj(int scena)
	{
		Player.Log.Clear();
		Application.LoadLevel(scena);
		Player.Step();
		Player.Step();
	}

	/// <summary>Waits for the zombie to come into the view (at most 20 s), then taps it.</summary>
	static void Udari(Camera kam, GameObject zombi)
	{
		for (int i = 0; i < 1200 && kam.WorldToScreenPoint(zombi.transform.position).y > Screen.height * 0.95f; i++) Player.Step();
		Player.Tap(kam, zombi);
	}

	// Smash. The zombies come down one after another; touches hit them as they come (a hit one
	// leaves and cannot be hit again, nothing is hit while paused), a coin zombie pays after half a second
	// (1, 2 or 3 coins by its index), pause freezes time, the music and the zombies. Each zombie left alone
	// gets past the bottom and takes a heart, the one that must pass takes none; a zombie that is done comes
	// again after the queue, and the fifth miss ends the run with Score and the coins saved.
	[Fact]
	public void SmashTouchesHitTheZombiesAndFiveMissesEndTheRun()
	{
		Launch.Returning();
		Ucitaj(10);
		int koini = PlayerPrefs.GetInt("brojKoina");
		var k = Nadji<glavnaKontrola>("GlavnaKontrola");
		Camera kam = Camera.main;
		AudioSource muzika = k.pustiZvuk.pozadinskaMuzika;
		GameObject Zombi(int i) => k.holderZombija.GetChild(i).gameObject;
		Assert.True(k.pocetniEkran.activeSelf);
		Player.Tap(kam, GameObject.Find("StartDugme"));
		Assert.True(k.gameplayEkran.activeSelf);

		GameObject novcic = Zombi(5);
		Udari(kam, novcic);
		Player.Tap(kam, novcic);
		Udari(kam, Zombi(1));
		Assert.Equal("2", k.brojUbistvaTXT.text);
		Assert.True(k.pustiZvuk.Zvuci[6].isPlaying && k.pustiZvuk.Zvuci[0].isPlaying);
		Player.Run(0.6f);
		Assert.True(kam.WorldToScreenPoint(novcic.transform.position).y > Screen.height);
		Assert.Equal("1", k.brojCoinaTXT.text);

		Player.Tap(kam, GameObject.Find("PauzaDugme"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(muzika.isPlaying);
		Vector3 gde = Zombi(2).transform.position;
		Player.Tap(kam, Zombi(2));
		Player.Run(1f);
		Assert.Equal(gde, Zombi(2).transform.position);
		Player.Tap(kam, GameObject.Find("ResumeDugme"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(muzika.isPlaying);
		Assert.Equal("2", k.brojUbistvaTXT.text);

		// Zombies 0, 2, 3 and 4 get past, so does the one that must pass (6); 7 to 31 are hit as they come.
		for (int i = 7; i <= 31; i++) Udari(kam, Zombi(i));
		Player.Run(0.6f);
		Assert.Equal("4", k.brojCoinaTXT.text);
		Assert.Equal(new[] { false, false, false, false, true }, System.Array.ConvertAll(k.srca, s => s.activeSelf));
		Assert.False(k.krajEkran.activeSelf);

		// 32 to 80 are hit, then 5 comes again and pays again; 1, which comes after it, is the fifth miss.
		for (int i = 32; i <= 80; i++) Udari(kam, Zombi(i));
		Udari(kam, novcic);
		for (int i = 0; i < 600 && !k.krajEkran.activeSelf; i++) Player.Step();
		Assert.All(k.srca, s => Assert.False(s.activeSelf));
		Assert.True(k.krajEkran.activeSelf);
		Assert.Equal(77, PlayerPrefs.GetInt("Score"));
		Assert.Equal(koini + 18, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("18", k.BrojSakupljenihNovcicaTXT.text);
		Launch.NoErrors();
	}

	// Smash with a video ready: hitting the zombie that must pass ends the run on the revive screen; the
	// watched video ends it with the coins doubled, and Restart goes straight into play.
	[Fact]
	public void SmashReviveVideoDoublesTheCoinsAndRestartSkipsTheStartScreen()
	{
		Launch.Returning();
		Ucitaj(10);
		var kom = GameObject.Find("Komunikacija");
		kom.SendMessage("ProverioVideoReklame", "ima");
		int koini = PlayerPrefs.GetInt("brojKoina");
		var k = Nadji<glavnaKontrola>("GlavnaKontrola");
		Camera kam = Camera.main;
		Player.Tap(kam, GameObject.Find("StartDugme"));
		Udari(kam, GameObject.Find("ZombiObican5"));
		Player.Run(0.6f);
		Udari(kam, GameObject.Find("ZombiPropus6"));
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
		Launch.NoErrors();
	}

	// Tap the Color. Taps on the tiles unlike the first flip them to its state and colour; the
	// matched grid scores, brings the next grid (3 coins) and adds a second, so the timer ends after
	// more than 10 s with scoreTapTheColor and the coins saved.
	[Fact]
	public void TapTheColorMatchedGridScoresAndTheTimersEndSavesScoreAndCoins()
	{
		Launch.Returning();
		Ucitaj(14);
		float pocetak = Time.time;
		int koini = PlayerPrefs.GetInt("brojKoina");
		var k = Nadji<TapTheColorKontroler>("HolderTapTheColor");
		bool plavo = false;
		var drugi = new List<Transform>();
		Action slozi = () =>
		{
			plavo = k.holder[0].GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa();
			drugi.Clear();
			foreach (Transform z in k.holder)
				if (z.gameObject.activeSelf && z.GetComponent<StanjeElementa>().VratiAktivnoStanjeElementa() != plavo) drugi.Add(z);
			Assert.NotEmpty(drugi);
			foreach (Transform z in drugi) Player.Tap(k.HudCamera, z.gameObject);
		};
		slozi();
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

		// The next grid matched in the timer's last half second: its check comes after the end, which stays the only one.
		while (k.timerText.text != "0") Player.Step();
		slozi();
		skor = int.Parse(k.scoreHudTXT.text);
		while (!k.krajIgreEkran.activeSelf && Time.time - pocetak < 15f) Player.Step();
		Assert.True(Time.time - pocetak > 10.9f);
		Player.Run(2f);
		Assert.Equal(skor, PlayerPrefs.GetInt("scoreTapTheColor"));
		Assert.Equal(koini + 3, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(skor.ToString(), k.scoreKrajTXT.text);
		Launch.NoErrors();
	}

	// Snake. The run starts; the pause dialog stops time and hides the HUD, Resume runs it on;
	// Restart from the pause starts the new run unfrozen; when the board (not in src) ends the run the
	// revive screen shows, and the watched video brings the end screen with the coins doubled and
	// highscoreZmija saved.
	[Fact]
	public void SnakePausesResumesAndOziviAfterAVideoEndsWithDoubleCoins()
	{
		Launch.Returning();
		Ucitaj(6);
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
		Launch.NoErrors();
	}

	// Each mini game's labels take the text and scale of their MiniIgrice entries in the chosen
	// language; a language without a table leaves them as they were (the load fails, as the code says).
	[Fact]
	public void MiniGameLabelsComeFromTheChosenLanguagesTable()
	{
		Launch.Returning();
		PlayerPrefs.SetString("jezik", "Francuski");
		var tabela = new XmlDocument();
		tabela.LoadXml(Resources.Load<TextAsset>("Lokalizacija/MiniIgrice/Francuski").text);
		// Each parser in the scene that holds it: Smash, Tap the Color, Snake, WatchOut, Catch the Cake.
		var parseri = new (int scena, System.Type tip)[] { (10, typeof(XMLMini)), (14, typeof(XMLMiniTapTheColor)), (6, typeof(xmlSnake)), (7, typeof(XMLWatchOut)), (9, typeof(xmlParserMajmuni)) };
		foreach (var (scena, tip) in parseri)
		{
			Ucitaj(scena);
			Component p = GameObject.Find(tip.Name).GetComponent(tip);
			var brojke = (int[])tip.GetField("brojkeZaTekstove", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p);
			var tekstovi = (TextMesh[])tip.GetField("Tekstovi").GetValue(p);
			for (int i = 0; i < tekstovi.Length; i++)
			{
				XmlNode unos = tabela.FirstChild.ChildNodes[brojke[i]];
				Assert.Equal(unos.InnerText, tekstovi[i].text);
				Assert.Equal(float.Parse(unos.Attributes[0].Value), tekstovi[i].transform.localScale.x);
			}
			Launch.NoErrors();
		}

		PlayerPrefs.SetString("jezik", "Klingonski");
		Ucitaj(6);
		var snake = GameObject.Find("xmlSnake").GetComponent<xmlSnake>();
		Assert.Equal("x", snake.Tekstovi[0].text);
		Assert.Contains(Player.Log, l => l.StartsWith("Error:") && l.Contains("NullReference"));
	}
}
