using UnityEngine;
using Xunit;

// The mini-games screen, Flappy, WatchOut, Jumping and Catch the Cake, from the start.
public class MiniGames1Tests
{
	static T Nadji<T>(string name) => GameObject.Find(name).GetComponent<T>();


	static bool MiniIgreOtvorene() => Application.loadedLevel == 2 && GameObject.Find("4MiniGamesEkran") != null;

	/// <summary>A returning player's living room with the mini-games screen open; the HUD camera.</summary>
	static Camera MiniIgre()
	{
		Launch.Returning();
		Camera hud = Nadji<Camera>("HudKamera");
		Player.Tap(hud, GameObject.Find("MiniGamesDugme"));
		Player.Run(0.2f);
		return hud;
	}

	/// <summary>Runs frame by frame until the scene changes (at most 2 s); the scene loaded.</summary>
	static int CekajScenu()
	{
		int scena = Application.loadedLevel;
		for (int i = 0; i < 120 && Application.loadedLevel == scena; i++) Player.Step();
		return Application.loadedLevel;
	}

	/// <summary>Loads scene n as its tile would, after the start.</summary>
	static void Ucitaj(int n)
	{
		Application.LoadLevel(n);
		Player.Step();
	}

	// The living room's button opens the mini-games screen; each built-in tile loads its game's
	// scene, and the in-between loader brings the player back to the screen; a store tile opens through
	// Komunikacija; a tired pet gets the too-tired dialog instead of a game.
	[Fact]
	public void MiniGamesScreenLoadsEachTilesSceneAndTheLoaderComesBack()
	{
		Launch.Returning();
		Camera hud = Nadji<Camera>("HudKamera");
		Player.Log.Clear();
		Player.Tap(hud, GameObject.Find("MiniGamesDugme"));
		Player.Run(0.2f);
		Assert.True(MiniIgreOtvorene());
		Transform plocice = GameObject.Find("SliderHolder").transform;
		Assert.Equal(16, plocice.childCount);
		Assert.Equal("Igra6", plocice.GetChild(6).name);
		Assert.False(string.IsNullOrEmpty(plocice.GetChild(6).GetChild(0).GetChild(3).GetComponent<TextMesh>().text));

		int[] sceneIgara = { 4, 12, 10, 9, 8, 5, 3, 7, 6, 11, 14 };
		for (int n = 0; n < sceneIgara.Length; n++)
		{
			Vector3 ekran = hud.WorldToScreenPoint(GameObject.Find("Igra" + n).transform.position);
			Assert.True(ekran.x > 0f && ekran.x < Screen.width && ekran.y > 0f && ekran.y < Screen.height, "tile " + n + " on the screen");
			Player.Tap(hud, GameObject.Find("Igra" + n));
			Assert.Equal(sceneIgara[n], CekajScenu());
			Application.LoadLevel(1);   // what the game's loader (LoaderMiniIgre) loads
			Player.Run(1f);
			Assert.True(MiniIgreOtvorene(), "back from tile " + n);
		}

		Player.Tap(hud, GameObject.Find("Igra11"));
		Player.Run(0.2f);
		Assert.Contains("OtvoriExternuIgru(com.example.petgame1)", Player.NativeCalls);

		Nadji<KontrolaEnergija>("KontrolaEnergija").SmanjiEnergijuSpavanje(100);
		Player.Tap(hud, GameObject.Find("Igra6"));
		Player.Run(0.5f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Konstante.toTiredIzMiniGames);
		Assert.True(GameObject.Find("2ToTiredDialog") != null);
		Launch.NoErrors();
	}

	/// <summary>A tap on an empty spot of the screen.</summary>
	static void Dodir()
	{
		var s = new Vector3(5f, 5f, 0f);
		Player.Press(s); Player.Step();
		Player.Release(s); Player.Step();
	}

	/// <summary>The player flies the bird for the given time: a tap whenever it sinks below the gap of the next
	/// pole it has not passed.</summary>
	static void Leti(Kontrola k, float sekunde)
	{
		Transform ptica = k.Ptica.transform;
		var telo = k.Ptica.GetComponent<Rigidbody>();
		for (int koraci = Mathf.RoundToInt(sekunde * 60f); koraci > 0; )
		{
			float x = float.MaxValue, cilj = 0f;
			foreach (GameObject b in k.Bandere)
				if (b.transform.position.x + 1f > ptica.position.x && b.transform.position.x < x) { x = b.transform.position.x; cilj = b.transform.position.y; }
			if (ptica.position.y < cilj - 0.5f && telo.velocity.y < 4f) { Dodir(); koraci -= 2; }
			else { Player.Step(); koraci--; }
		}
	}

	/// <summary>No more taps: runs until the bird hits the ground or a pole (at most 3 s), then 1.1 s more.</summary>
	static void Padni(Kontrola k)
	{
		for (int i = 0; i < 180 && k.MajmunCol.enabled; i++) Player.Step();
		Player.Run(1.1f);
	}

	// Flappy from its tile. A tap starts the run, a tap flaps, the score rises on its timer
	// (first point after 4.75 s, then one every 1.75 s) and stands still while paused, where the sound
	// button mutes; the bird's fall to the ground ends the run (gap mended: SudarPtice) with
	// HighScoreFlappy and the score added to the coins, the score stops, and Quit goes back to the mini
	// games.
	[Fact]
	public void FlappyScoresOnItsTimerAndTheEndSavesHighScoreAndCoins()
	{
		Camera hud = MiniIgre();
		int koini = PlayerPrefs.GetInt("brojKoina");
		Player.Log.Clear();
		Player.Tap(hud, GameObject.Find("Igra6"));
		Assert.Equal(3, CekajScenu());
		Player.Step();
		var k = Nadji<Kontrola>("Kontrola");
		var ptica = k.Ptica.GetComponent<Rigidbody>();

		Dodir();
		Player.Run(0.5f);
		Assert.True(ptica.velocity.y < 0f);
		Dodir();
		Assert.True(ptica.velocity.y > 0f);
		Leti(k, 4.25f);
		Assert.Equal("1", k.Broj.text);

		Player.Tap(Camera.main, GameObject.Find("PauzaDugme"));
		Assert.True(k.PauzaMeni.activeSelf);
		Player.Tap(Camera.main, GameObject.Find("SoundOnOffDugme"));
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.True(GameObject.Find("SoundOFFLabel") != null);
		Player.Run(3f);
		Assert.Equal("1", k.Broj.text);
		Player.Tap(Camera.main, GameObject.Find("ResumeDugme"));
		Assert.False(k.PauzaMeni.activeSelf);
		Leti(k, 1.8f);
		Assert.Equal("2", k.Broj.text);

		Padni(k);
		Assert.True(k.KrajEkran.activeSelf);
		Assert.Equal("2", k.Broj.text);
		Assert.Equal(2, PlayerPrefs.GetInt("HighScoreFlappy"));
		Assert.Equal(koini + 2, PlayerPrefs.GetInt("brojKoina"));
		Player.Tap(Camera.main, GameObject.Find("QuitDugme"));
		Player.Run(1f);
		Assert.True(MiniIgreOtvorene());
		Assert.Equal(koini + 2, Konstante.brojKoina);
		Launch.NoErrors();
	}

	// Flappy with a video ready: the crash offers the revive screen; the watched video ends the run and
	// the end screen doubles the coins won.
	[Fact]
	public void FlappyReviveVideoDoublesTheCoins()
	{
		Launch.Returning();
		Ucitaj(3);
		Player.Log.Clear();
		var k = Nadji<Kontrola>("Kontrola");
		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		int koini = PlayerPrefs.GetInt("brojKoina");
		Dodir();
		Leti(k, 5f);
		Padni(k);
		Assert.True(k.revievEkran.activeSelf);
		Assert.False(k.KrajEkran.activeSelf);
		Player.Tap(Camera.main, GameObject.Find("YesDugme"));
		Assert.Contains("PustiVideoReklame(minigames)", Player.NativeCalls);
		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "minigames");
		Player.Run(0.2f);
		Assert.True(k.KrajEkran.activeSelf);
		Assert.Equal("2", k.coinsWon.text);
		Assert.Equal(koini + 2, PlayerPrefs.GetInt("brojKoina"));
		Launch.NoErrors();
	}

	// WatchOut. After the tutorial's taps the sides run at each other; a tap on the small
	// figure's side makes it jump, and a jump that lets them pass scores 2, once with both sides tapped; the next round, without a
	// jump, the big figure hits the small one: with a video ready the revive screen shows, and the watched
	// video ends the run with HighScoreWatch and the coins doubled on the end screen, whose buttons open
	// WatchOut's leaderboard and ask for the double-coins purchase.
	[Fact]
	public void WatchOutScoresAPassedJumpAndAHitEndsTheRun()
	{
		Launch.Returning();
		Ucitaj(7);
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
		Player.Release(strana); Player.Step();
		var druga = new Vector3(levoVeliki ? 5f : 1275f, 5f, 0f);   // the big side too: the crossing still scores once
		Player.Press(druga); Player.Step();
		Player.Release(druga);
		skakac.transform.localPosition = new Vector3(0f, 5f, 0f);   // the Skok clip lifts it
		Player.Run(0.6f);
		Assert.Equal("2", k.Brojka.text);
		skakac.transform.localPosition = Vector3.zero;
		skakac.SendMessage("Hop");

		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		Player.Run(3f);
		Assert.True(k.revievEkran.activeSelf);
		Player.Tap(Camera.main, GameObject.Find("YesDugme"));
		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "minigames");
		Player.Run(1f);
		Assert.True(k.KrajEkran.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("HighScoreWatch"));
		Assert.Equal("4", k.BrojkaCoinsFinal.text);
		Assert.Equal(koini + 4, PlayerPrefs.GetInt("brojKoina"));
		Player.Tap(Camera.main, GameObject.Find("LeaderboardDugme"));
		Player.Tap(Camera.main, GameObject.Find("DoubleCoinsDugme"));
		Assert.Contains("leaderboard:LEADERBOARD_ID_6", GooglePlayGames.PlayGamesPlatform.ShownUI);
		Assert.Contains("KupiConsumableInApp(DoubleCoins)", Player.NativeCalls);
		Launch.NoErrors();
	}

	/// <summary>One frame of the player's tilt: toward the highest platform the pet can still land on, or
	/// into the monster when it is above and within reach.</summary>
	static void Nagni(Pudla pas)
	{
		var rb = pas.GetComponent<Rigidbody2D>();
		Transform cudoviste = GameObject.Find("Monster").transform;
		float y = pas.transform.position.y, vrh = y + (rb.velocity.y > 0f ? rb.velocity.y * rb.velocity.y / 40f : 0f);
		float cx = pas.transform.position.x, najvisa = float.MinValue;
		if (cudoviste.position.y > y && cudoviste.position.y < vrh + 0.9f) cx = cudoviste.position.x;
		else foreach (Transform pl in pas.Kontrola.transform)
			if (pl.position.y < vrh - 0.7f && pl.position.y > najvisa) { najvisa = pl.position.y; cx = pl.position.x; }
		Player.Acceleration = new Vector3(Mathf.Clamp((cx - pas.transform.position.x) * 6f, -1f, 1f), 0f, 0f);
		Player.Step();
	}

	/// <summary>A returning player in Jumping, played upright, with the platforms' placement seeded.</summary>
	static Pudla Skakanje()
	{
		Player.ScreenSize(720, 1280);   // Jumping is played upright
		Random.InitState(8);
		Ucitaj(8);
		return Nadji<Pudla>("kobeGlavni");
	}

	// Jumping. Tilting toward the next platform, the pet bounces up through a coin, a magnet and
	// two bones (the far one flies to it), climbs past the first platforms onto the ones KontrolaPlatformi
	// places above as it passes each 5 units, pauses and resumes (HudSkripta, Odpauziraj), and dies on
	// the monster: the coin and the best PoeniBroj are saved; the pause screen's sound button mutes. The
	// next run takes the magnet, is tilted away from the platforms, falls into the trigger below the view
	// and ends once, as a missed platform.
	[Fact]
	public void JumpingClimbsOnThePlacedPlatformsAndDiesOnTheMonster()
	{
		Launch.Returning();
		var pas = Skakanje();
		Player.Log.Clear();
		int koini = PlayerPrefs.GetInt("brojKoina");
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
				GameObject.Find("SoundOnOffDugme").GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
				Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
				pas.Odpauziraj();
				Assert.Equal(1f, Time.timeScale);
			}
			najvise = Mathf.Max(najvise, pas.transform.position.y);
			Nagni(pas);
		}
		Assert.True(pas.GameOverEkran.activeSelf);
		Assert.True(najvise > 30f);
		Assert.True(Pudla.PoeniBroj > 0f);
		Assert.Equal((int)Pudla.PoeniBroj, PlayerPrefs.GetInt("PoeniBroj"));
		Assert.Equal(koini + 1, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(2, SveKoske.BrojKoske);

		pas = Skakanje();
		Player.Acceleration = Vector3.zero;
		for (int i = 0; i < 300 && !pas.Magnet; i++) Player.Step();
		Player.Acceleration = new Vector3(1f, 0f, 0f);
		Player.Run(2f);
		Assert.True(pas.GameOverEkran.activeSelf && pas.Magnet);
		koini = PlayerPrefs.GetInt("brojKoina");
		Player.Run(2f);
		Assert.Equal(1, PlayerPrefs.GetInt("MissedPlatform"));
		Assert.Equal(koini, PlayerPrefs.GetInt("brojKoina"));
		Launch.NoErrors();
	}

	// Slip mended: Pudla's monster checks read the chosen pet (OdabranaPudla). Pet 2 climbs through the
	// monster unharmed; another pet dies on it, here with a video ready, so the revive offer shows, the
	// dead pet stays where it died with its score (slip mended: PoginuoSiSkroz stops the body), and the
	// scene's No button (PotvrdioSmrt) ends the run with that score.
	[Fact]
	public void JumpingPetTwoIsSafeFromMonsters()
	{
		Launch.Returning();
		PlayerPrefs.SetInt("OdabranaPudla", 2);
		var pas = Skakanje();
		Player.Log.Clear();
		for (int i = 0; i < 3600 && pas.transform.position.y < 38f && !Pudla.Mrtav; i++) Nagni(pas);
		Assert.True(pas.transform.position.y >= 38f);
		Assert.False(Pudla.Mrtav);
		Assert.False(pas.revievEkran.activeSelf || pas.GameOverEkran.activeSelf);

		PlayerPrefs.SetInt("OdabranaPudla", 0);
		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		pas = Skakanje();
		for (int i = 0; i < 3600 && !Pudla.Mrtav; i++) Nagni(pas);
		Assert.True(Pudla.Mrtav);
		Assert.True(pas.revievEkran.activeSelf);
		float poeni = Pudla.PoeniBroj;
		Vector3 gde = pas.transform.position;
		Player.Run(3f);
		Assert.Equal(gde, pas.transform.position);
		Assert.Equal(poeni, Pudla.PoeniBroj);
		pas.PotvrdioSmrt();
		Assert.True(pas.GameOverEkran.activeSelf);
		Assert.Equal(poeni.ToString(), pas.ScoreText.text);
		Assert.True(PlayerPrefs.GetInt("PoeniBroj") >= 20);
		Assert.Equal((int)Pudla.PoeniBroj, PlayerPrefs.GetInt("PoeniBroj"));
		Launch.NoErrors();
	}

	/// <summary>Waits for the launcher to turn to the angle, then taps to shoot.</summary>
	static void PucajPod(kontrolaMajmuni k, float ugao)
	{
		for (int i = 0; i < 600 && Mathf.Abs(Mathf.Repeat(k.sfera.transform.eulerAngles.z - ugao + 180f, 360f) - 180f) > 2f; i++) Player.Step();
		Dodir();
		Player.Run(1f);
	}

	// Catch the Cake. Past the tutorial, a shot at the monkey scores 1 and 2 coins, the pause
	// holds the launcher, and a shot at the wall is a miss that ends the run: KrajIgreEkran saves
	// ScoreMajmuni and the coins, and Quit goes back to the main game.
	[Fact]
	public void CatchTheCakeHitScoresAndAMissEndsTheRun()
	{
		Launch.Returning();
		Random.InitState(9);
		Application.LoadLevel(9);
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
		Launch.NoErrors();
		Player.Tap(Camera.main, GameObject.Find("QuitDugme"));
		Player.Run(1f);
		Assert.Equal(2, Application.loadedLevel);
	}

	// Catch the Cake with a video ready: a miss offers the revive screen, and its No ends the run.
	[Fact]
	public void CatchTheCakeMissWithAVideoOffersTheReviveScreen()
	{
		Launch.Returning();
		Application.LoadLevel(9);
		Player.Run(0.1f);
		Player.Log.Clear();
		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		Player.Tap(Camera.main, GameObject.Find("xDugmeTutEkran"));
		PucajPod(Nadji<kontrolaMajmuni>("GamePlay"), 30f);
		Assert.NotNull(GameObject.Find("ReviveEkran"));
		Assert.Null(GameObject.Find("KrajEkran"));
		Player.Tap(Camera.main, GameObject.Find("NoDugme"));
		Player.Run(2.1f);
		Assert.NotNull(GameObject.Find("KrajEkran"));
		Assert.Equal(1, PlayerPrefs.GetInt("ScoreMajmuni"));
		Launch.NoErrors();
	}
}
