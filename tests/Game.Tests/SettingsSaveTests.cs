using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// Jobs 14 (settings), 15 (saving and loading) and 16 (Google Play).
public class SettingsSaveTests
{
	static Camera Hud => GameObject.Find("HudKamera").GetComponent<Camera>();
	static KontrolaProtokaKrozEkrane Protok => GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
	static GameObject[] Ekrani => GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().ekraniFullScreen;
	static GameObject[] Dijalozi => GameObject.Find("KontrolaDijaloga").GetComponent<KontrolaDijaloga>().dijaloziSvi;

	/// <summary>Puts script T on a screen or dialog of scene 2 with its buttons (named colliders in front of
	/// the HUD camera, a dialog's nearer than a screen's), as the scene holds it; podesi sets the scene data
	/// the inspector would.</summary>
	static T Ekran<T>(GameObject go, string dugmad, Action<T> podesi = null, float z = 10f) where T : MonoBehaviour
	{
		T s = null;
		Player.Build(() =>
		{
			go.transform.position = new Vector3(0f, 0f, z);
			string[] imena = dugmad.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < imena.Length; i++)
			{
				var d = Scene.Obj(imena[i], go.transform);
				d.AddComponent<BoxCollider>();
				d.transform.localPosition = new Vector3(-4.4f + i % 8 * 1.1f, -3f + i / 8 * 1.1f, 0f);
			}
			s = go.AddComponent<T>();
			foreach (var f in typeof(T).GetFields())
				if (f.FieldType == typeof(AnimationClip[])) f.SetValue(s, new[] { new AnimationClip(), new AnimationClip(), new AnimationClip() });
				else if (f.FieldType == typeof(GameObject) && f.Name.StartsWith("podesavanje", StringComparison.OrdinalIgnoreCase))
					f.SetValue(s, Scene.Add<PodesavanjeDijaloga2>(f.Name, go.transform).gameObject);
			podesi?.Invoke(s);
			Inspektor.Roots.Add(Protok.gameObject);
			Inspektor.Roots.Add(Hud.gameObject);
			Inspektor.FillScene();
		});
		return s;
	}

	static GameObject Dete(Component c, string ime)
	{
		for (int i = 0; i < c.transform.childCount; i++) if (c.transform.GetChild(i).name == ime) return c.transform.GetChild(i).gameObject;
		return null;
	}

	static T[] Niz<T>(Component c, string ime, int n) where T : Component =>
		Enumerable.Range(1, n).Select(i => Scene.Add<T>(ime + i, c.transform)).ToArray();

	static void Tap(string dugme, float posle = 0f)
	{
		Player.Tap(Hud, GameObject.Find(dugme));
		Player.Run(posle);
	}

	/// <summary>A label the screen's xmlParser fills from Interfejs entry 72 ("Balloon Popper").</summary>
	static TextMesh Natpis(Component ekran)
	{
		var parser = ekran.gameObject.AddComponent<xmlParser>();
		var natpis = Scene.Add<TextMesh>("Natpis", ekran.transform);
		natpis.gameObject.AddComponent<MeshRenderer>();
		parser.texts = new xmlParser.TextElementList();
		parser.texts.Add(new xmlParser.Texts { textTransform = natpis.transform, xmlIndex = 72 });
		return natpis;
	}

	static SettingsEkran Settings(Action<SettingsEkran> jos = null)
	{
		return Ekran<SettingsEkran>(Ekrani[0], "ZvuciDugme NotifDugme JezikDugme SaveDugme LoadDugme", s =>
		{
			s.zastaveDrzava = Scene.Many("Zastava", 26, s.transform);
			s.saveDugme = Dete(s, "SaveDugme");
			s.loadDugme = Dete(s, "LoadDugme");
			jos?.Invoke(s);
		});
	}

	[Fact]
	public void SettingsTurnSoundAndNotificationsOffAndChangeTheLanguage()
	{
		Launch.Returning();
		TextMesh natpisSettings = null, natpisJezik = null;
		var settings = Settings(s => natpisSettings = Natpis(s));
		Ekran<JezikEkran>(Ekrani[8], "JezikDugme1 JezikDugme6 backDugmeJezikEkran", j =>
		{
			j.zastaveDrzava = Niz<UnityEngine.UI.Image>(j, "Zastava", 26).Select(z => z.gameObject).ToArray();
			natpisJezik = Natpis(j);
		});
		Protok.UpaliSettings();
		Player.Run(1f);

		Tap("ZvuciDugme");
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(settings.checkMuzikaOff.activeSelf);
		Tap("ZvuciDugme");
		Assert.Equal(1, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(1f, AudioListener.volume);
		Tap("NotifDugme");
		Assert.Equal(2, PlayerPrefs.GetInt("NotificationOn"));
		Assert.True(settings.checkNotifOff.activeSelf);

		Tap("JezikDugme", 1.5f);
		Assert.True(Ekrani[8].activeSelf);
		natpisJezik.text = natpisSettings.text = "";
		int otkazano = Player.NativeCalls.Count(c => c.StartsWith("BrisiSveNotifikacije"));
		Tap("JezikDugme1");
		Assert.Equal("Francuski", PlayerPrefs.GetString("jezik"));
		Assert.Equal("Balloon Popper", natpisJezik.text);
		Assert.Contains(Player.Log, l => l.Contains("Jezik je") && l.EndsWith("Francuski"));
		Tap("backDugmeJezikEkran", 1.5f);
		Assert.True(Ekrani[0].activeSelf);
		Assert.Equal("Français", settings.imeJezika.text);
		Assert.Equal("Balloon Popper", natpisSettings.text);
		// with notifications off, opening the settings cancels the scheduled ones
		Assert.True(Player.NativeCalls.Count(c => c.StartsWith("BrisiSveNotifikacije")) > otkazano);
	}

	[Fact]
	public void PrivacyLinkOpensAndTheQuitDialogSavesSchedulesNotificationsAndQuits()
	{
		Launch.Returning();
		Ekran<PrivacyEkran>(Ekrani[10], "Facebook");
		Ekran<QuitDiajalog>(Dijalozi[23], "YesDugme", null, 9f);
		Protok.UpaliPrivacy();
		Player.Step();
		Tap("Facebook");
		Assert.Equal(new[] { "https://www.facebook.com/policy.php" }, Player.OpenedUrls);

		Protok.UpaliPrethodnuSobu();
		Player.Pause(true);   // the first background after the start schedules nothing (job 17's report)
		Player.Pause(false);
		Player.Key(KeyCode.Escape);
		Assert.True(Dijalozi[23].activeSelf);
		Player.Run(2f);
		Tap("YesDugme", 1f);
		Assert.False(Dijalozi[23].activeSelf);
		Assert.True(Player.Quit);
		Assert.True(PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji") > 0f);
		Assert.Contains(Player.NativeCalls, c => c.StartsWith("NotifikacijaStandardna"));
	}

	static SaveGameEkran SaveEkran()
	{
		var save = Ekran<SaveGameEkran>(Ekrani[14], string.Join(" ", Enumerable.Range(1, 10).Select(i => "Dugme" + i + " EmptyDugme" + i)), s =>
		{
			s.Slotovi = Enumerable.Range(1, 10).Select(i => Dete(s, "Dugme" + i)).ToArray();
			s.SlotoviPrazni = Enumerable.Range(1, 10).Select(i => Dete(s, "EmptyDugme" + i)).ToArray();
			s.imenaUredjaja = Niz<TextMesh>(s, "Ime", 10);
			s.level = Niz<TextMesh>(s, "Level", 10);
			s.brojKoina = Niz<TextMesh>(s, "Koini", 10);
			s.vreme = Niz<TextMesh>(s, "Vreme", 10);
			s.OverWriteDijalog = Scene.Obj("OverWriteDijalog", s.transform, false);
		});
		Ekran<OverWriteDijalog>(save.OverWriteDijalog, "YesDugme", null, 9f);
		return save;
	}

	static LoadGameEkran LoadEkran()
	{
		var load = Ekran<LoadGameEkran>(Ekrani[13], string.Join(" ", Enumerable.Range(1, 10).Select(i => "Dugme" + i)), s =>
		{
			s.Slotovi = Enumerable.Range(1, 10).Select(i => Dete(s, "Dugme" + i)).ToArray();
			s.imenaUredjaja = Niz<TextMesh>(s, "Ime", 10);
			s.level = Niz<TextMesh>(s, "Level", 10);
			s.brojKoina = Niz<TextMesh>(s, "Koini", 10);
			s.vreme = Niz<TextMesh>(s, "Vreme", 10);
			s.LoadDijalog = Scene.Obj("AreYouSureToLoad", s.transform, false);
		});
		Ekran<AreYouSureToLoad>(load.LoadDijalog, "YesDugme", null, 9f);
		return load;
	}

	static void DoDnevneSobe()
	{
		for (int i = 0; i < 40 && !Scene.LivingRoomShown(); i++) Player.Run(0.5f);
		Assert.True(Scene.LivingRoomShown());
	}

	static CoinsKontroler Koini => GameObject.Find("CoinsKontroler").GetComponent<CoinsKontroler>();

	[Fact]
	public void LocalSlotShowsItsLabelsAndLoadingItBringsTheProgressBack()
	{
		Launch.Returning();
		var save = SaveEkran();
		Protok.UpaliSaveGameEkran();
		Player.Step();
		Assert.False(save.Slotovi[0].activeSelf);
		Tap("EmptyDugme1");
		Assert.True(save.Slotovi[0].activeSelf);
		Assert.True(save.SlotoviPrazni[1].activeSelf);
		Assert.Equal(SystemInfo.deviceName, save.imenaUredjaja[0].text);
		Assert.Contains(DateTime.Now.Year + " @ ", save.vreme[0].text);
		Assert.Equal("1", save.level[0].text);
		Assert.Equal("100", save.brojKoina[0].text);

		// the progress changes: the level (written on the first launch only) and the coins
		PlayerPrefs.SetInt("TrenutniLevel", 3);
		Koini.PovecajBrojKoina(400);
		var load = LoadEkran();
		Protok.UpaliLoadGameEkran();
		Player.Step();
		Assert.Equal("100", load.brojKoina[0].text);
		Tap("Dugme1");
		Assert.True(load.LoadDijalog.activeSelf);
		Tap("YesDugme");
		DoDnevneSobe();
		Assert.Equal(1, Konstante.level);
		Assert.Equal(100, Konstante.brojKoina);
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void OverwritingASlotKeepsTheSlotCountAndShowsTheNewProgress()
	{
		Launch.Returning();
		var save = SaveEkran();
		Protok.UpaliSaveGameEkran();
		Player.Step();
		Tap("EmptyDugme1");
		Koini.PovecajBrojKoina(400);
		Tap("Dugme1");
		Assert.True(save.OverWriteDijalog.activeSelf);
		Tap("YesDugme");
		Assert.False(save.OverWriteDijalog.activeSelf);
		Assert.Equal("500", save.brojKoina[0].text);
		Assert.Equal(1, PlayerPrefs.GetInt("brojSacuvanihProgresa"));
	}

	[Fact]
	public void CloudSaveFromTheSettingsAndALaterCloudLoadRestoreTheProgress()
	{
		Launch.Returning();
		var settings = Settings();
		Protok.UpaliSettings();
		Player.Run(1f);
		Assert.False(settings.loadDugme.activeSelf);
		Tap("SaveDugme");
		Assert.Single(System.IO.Directory.GetFiles(PlayGamesPlatform.SavedGamesFolder, "*.bin"));
		Assert.True(Dijalozi[16].activeSelf);

		Koini.PovecajBrojKoina(400);
		Protok.UgasiSveDijaloge();
		Protok.UpaliPrethodnuSobu();
		Protok.UpaliSettings();
		Player.Run(1f);
		Assert.True(settings.loadDugme.activeSelf);
		Tap("LoadDugme");
		DoDnevneSobe();
		Assert.Equal(100, Konstante.brojKoina);
	}

	[Fact]
	public void GooglePlaySignsInOnTheSecondLaunchAndAfterAnEarlierSignIn()
	{
		string folder = Launch.NewFolder();
		Assert.True(Launch.Start(folder));
		var kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		Assert.False(Social.localUser.authenticated);
		kom.ScoreZaJump(7);
		Assert.Empty(PlayGamesPlatform.ReportedScores);
		Launch.Quit();

		Assert.True(Launch.Start(folder));
		Assert.True(Social.localUser.authenticated);
		kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		kom.ScoreZaJump(42);
		kom.ScoreZaTapTheColor(9);
		Assert.Equal(new[] { "LEADERBOARD_ID_1:42", "LEADERBOARD_ID_9:9" }, PlayGamesPlatform.ReportedScores.Select(p => p.Key + ":" + p.Value));
		var gplay = GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>();
		gplay.OtkljucajAch(2);
		gplay.PodesiProgress(3, 1);
		kom.OtvoriLeaderBoard(0);
		gplay.PrikaziAchivmente();
		Assert.Equal(new[] { "ACHIEVEMENT_ID_3" }, PlayGamesPlatform.UnlockedAchievements);
		Assert.Equal(3, PlayGamesPlatform.AchievementSteps["ACHIEVEMENT_ID_2"]);
		Assert.Equal(new[] { "leaderboard:LEADERBOARD_ID_1", "achievements" }, PlayGamesPlatform.ShownUI);
		Launch.Quit();

		Assert.True(Launch.Start(folder));
		Assert.True(Social.localUser.authenticated);
		GameObject.Find("GooglePlay").SendMessage("IzlogujSe");
		Assert.False(Social.localUser.authenticated);
		Launch.Quit();
		Assert.True(Launch.Start(folder));
		Assert.False(Social.localUser.authenticated);
	}
}
