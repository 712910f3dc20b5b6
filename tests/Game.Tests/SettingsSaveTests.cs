/*
 * Drives the settings, saving, loading and Google Play flows and checks what they leave behind:
 * preferences, audio volume, shown screens and dialogs, saved-game files and the records the
 * Player harness and PlayGamesPlatform keep of native calls, scores, achievements and shown UI.
 * Most tests start with Launch.Returning, note how many lines the Player log holds once the game
 * is up, and give that count to Launch.NoErrors at the end. The sign-in test instead relaunches
 * one folder several times and passes 0. The static lookups search the scene by object name on
 * each access, so they still work after a relaunch or a load rebuilds the objects.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// Settings, saving and loading, Google Play.
public class SettingsSaveTests
{
	/// <summary>
	/// Each of these properties runs its GameObject.Find again on every use instead of caching, so
	/// a reference is never kept from a scene that a load or relaunch replaced.
	/// </summary>
	static Camera Hud => GameObject.Find("HudKamera").GetComponent<Camera>();
	static KontrolaProtokaKrozEkrane Protok => GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
	static GameObject[] Ekrani => GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().ekraniFullScreen;
	static GameObject[] Dijalozi => GameObject.Find("KontrolaDijaloga").GetComponent<KontrolaDijaloga>().dijaloziSvi;

	/// <summary>
	/// GameObject.Find returns only active objects, so the named button's screen or dialog must
	/// already be shown. The posle seconds run afterwards let opening animations and delayed
	/// actions finish before the caller asserts.
	/// </summary>
	static void Tap(string dugme, float posle = 0f)
	{
		Player.Tap(Hud, GameObject.Find(dugme));
		Player.Run(posle);
	}

	/// <summary>The label a screen's xmlParser fills from the Interfejs table (entry 72, "Balloon Popper").</summary>
	static TextMesh Natpis(GameObject ekran) => ekran.GetComponent<xmlParser>().texts[0].textTransform.GetComponent<TextMesh>();

	/// <summary>No error was logged since the log held od lines.</summary>

	[Fact]
	public void SettingsTurnSoundAndNotificationsOffAndChangeTheLanguage()
	{
		Launch.Returning();
		int log = Player.Log.Count;
		var settings = Ekrani[0].GetComponent<SettingsEkran>();
		// The labels come through the screen array rather than by name, so they resolve while
		// screens 0 and 8 are still hidden.
		TextMesh natpisSettings = Natpis(Ekrani[0]), natpisJezik = Natpis(Ekrani[8]);
		Tap("SettingsDugme", 1f);
		Assert.True(Ekrani[0].activeSelf);

		Tap("ZvuciDugme");
		// The sound toggle stores 2 for off and 1 for on, and moves AudioListener.volume between 0
		// and 1 with it.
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
		// Both labels are blanked so the asserts below prove that the language choice refilled
		// them, not text left over from start-up.
		natpisJezik.text = natpisSettings.text = "";
		// Counting cancellations first means the last assert needs a new one made after this
		// point, not one from launch.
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
		Launch.NoErrors(log);
	}

	[Fact]
	public void PrivacyLinkOpensAndTheQuitDialogSavesSchedulesNotificationsAndQuits()
	{
		Launch.Returning();
		int log = Player.Log.Count;
		Protok.UpaliPrivacy();
		Player.Step();
		Tap("Facebook");
		Assert.Equal(new[] { "https://www.facebook.com/policy.php" }, Player.OpenedUrls);

		Protok.UpaliPrethodnuSobu();
		// Escape in a room opens dialog 23, whose YesDugme saves, schedules the standard
		// notification and quits.
		Player.Key(KeyCode.Escape);
		Assert.True(Dijalozi[23].activeSelf);
		Player.Run(2f);
		Tap("YesDugme", 1f);
		Assert.False(Dijalozi[23].activeSelf);
		Assert.True(Player.Quit);
		Assert.True(PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji") > 0f);
		Assert.Contains(Player.NativeCalls, c => c.StartsWith("NotifikacijaStandardna"));
		Launch.NoErrors(log);
	}

	/// <summary>
	/// Polls in 0.5 s steps, for at most 40 steps or 20 s of game time, until a load has brought
	/// the living room back.
	/// </summary>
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
		int log = Player.Log.Count;
		var save = Ekrani[14].GetComponent<SaveGameEkran>();
		Protok.UpaliSaveGameEkran();
		Player.Step();
		// Slot 0 stays hidden until EmptyDugme1 saves into it; slot 1 keeps its empty placeholder,
		// since only one slot was used.
		Assert.False(save.Slotovi[0].activeSelf);
		Tap("EmptyDugme1");
		Assert.True(save.Slotovi[0].activeSelf);
		Assert.True(save.SlotoviPrazni[1].activeSelf);
		Assert.Equal(SystemInfo.deviceName, save.imenaUredjaja[0].text);
		// The slot's time label holds the current year followed by " @ ".
		Assert.Contains(DateTime.Now.Year + " @ ", save.vreme[0].text);
		Assert.Equal("1", save.level[0].text);
		Assert.Equal("100", save.brojKoina[0].text);

		// the progress changes: the level (written on the first launch only) and the coins
		PlayerPrefs.SetInt("TrenutniLevel", 3);
		Koini.PovecajBrojKoina(400);
		var load = Ekrani[13].GetComponent<LoadGameEkran>();
		Protok.UpaliLoadGameEkran();
		Player.Step();
		// The slot still shows the 100 coins it stored, not the 500 the player holds now.
		Assert.Equal("100", load.brojKoina[0].text);
		Tap("Dugme1");
		Assert.True(load.LoadDijalog.activeSelf);
		Tap("YesDugme");
		DoDnevneSobe();
		// After loading, the level is back at 1 even though TrenutniLevel was set to 3. The coins
		// return to 100 both in memory and in the brojKoina preference.
		Assert.Equal(1, Konstante.level);
		Assert.Equal(100, Konstante.brojKoina);
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		Launch.NoErrors(log);
	}

	[Fact]
	public void OverwritingASlotKeepsTheSlotCountAndShowsTheNewProgress()
	{
		Launch.Returning();
		int log = Player.Log.Count;
		var save = Ekrani[14].GetComponent<SaveGameEkran>();
		Protok.UpaliSaveGameEkran();
		Player.Step();
		Tap("EmptyDugme1");
		Koini.PovecajBrojKoina(400);
		// Tapping a slot that is already filled asks first through the overwrite dialog. After
		// Yes, slot 0 shows the current 500 coins and the saved-progress count stays at 1.
		Tap("Dugme1");
		Assert.True(save.OverWriteDijalog.activeSelf);
		Tap("YesDugme");
		Assert.False(save.OverWriteDijalog.activeSelf);
		Assert.Equal("500", save.brojKoina[0].text);
		Assert.Equal(1, PlayerPrefs.GetInt("brojSacuvanihProgresa"));
		Launch.NoErrors(log);
	}

	[Fact]
	public void CloudSaveFromTheSettingsAndALaterCloudLoadRestoreTheProgress()
	{
		Launch.Returning();
		int log = Player.Log.Count;
		var settings = Ekrani[0].GetComponent<SettingsEkran>();
		Protok.UpaliSettings();
		Player.Run(1f);
		// The load button is hidden until a cloud save exists. Saving then writes a single .bin
		// file and opens dialog 16.
		Assert.False(settings.loadDugme.activeSelf);
		Tap("SaveDugme");
		Assert.Single(System.IO.Directory.GetFiles(PlayGamesPlatform.SavedGamesFolder, "*.bin"));
		Assert.True(Dijalozi[16].activeSelf);

		Koini.PovecajBrojKoina(400);
		Protok.UgasiSveDijaloge();
		Protok.UpaliPrethodnuSobu();
		Protok.UpaliSettings();
		Player.Run(1f);
		// Reopening the settings now shows the load button. Loading goes back to the living room
		// with the saved 100 coins, dropping the 400 added after the save.
		Assert.True(settings.loadDugme.activeSelf);
		Tap("LoadDugme");
		DoDnevneSobe();
		Assert.Equal(100, Konstante.brojKoina);
		Launch.NoErrors(log);
	}

	[Fact]
	public void GooglePlaySignsInOnTheSecondLaunchAndAfterAnEarlierSignIn()
	{
		string folder = Launch.NewFolder();
		Assert.True(Launch.Start(folder));
		// The count 0 checks the whole log, because this folder starts without saved state.
		Launch.NoErrors(0);
		var kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		// The first launch does not sign in, so a score is not reported anywhere.
		Assert.False(Social.localUser.authenticated);
		kom.ScoreZaJump(7);
		Assert.Empty(PlayGamesPlatform.ReportedScores);
		Launch.Quit();

		Assert.True(Launch.Start(folder));
		Assert.True(Social.localUser.authenticated);
		kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		kom.ScoreZaJump(42);
		kom.ScoreZaTapTheColor(9);
		// ScoreZaJump posts to leaderboard 1 and ScoreZaTapTheColor to leaderboard 9.
		Assert.Equal(new[] { "LEADERBOARD_ID_1:42", "LEADERBOARD_ID_9:9" }, PlayGamesPlatform.ReportedScores.Select(p => p.Key + ":" + p.Value));
		var gplay = GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>();
		// Indexes here map one higher. OtkljucajAch(2) unlocks ACHIEVEMENT_ID_3, and
		// PodesiProgress(3, 1) sets 3 steps on ACHIEVEMENT_ID_2.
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
		// Signing out through the IzlogujSe message also keeps the next launch signed out.
		GameObject.Find("GooglePlay").SendMessage("IzlogujSe");
		Assert.False(Social.localUser.authenticated);
		Launch.Quit();
		Assert.True(Launch.Start(folder));
		Assert.False(Social.localUser.authenticated);
		Launch.NoErrors(0);
	}
}
