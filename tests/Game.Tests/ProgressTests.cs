using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Levels, daily rewards, missions and achievements.
public class ProgressTests
{
	static KontrolaProtokaKrozEkrane Protok => GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
	static Camera Hud => GameObject.Find("HudKamera").GetComponent<Camera>();

	static ItemsControllScript Otkljucaj() => Protok.fullscreenEkrani.ekraniFullScreen[2].GetComponent<ItemsControllScript>();

	// Points past the threshold level the pet up; the level-up screen pays its coins and shows the
	// unlocked items; the first level-up's tap opens the thanks dialog with the 500-coin bonus.
	[Fact]
	public void PointsLevelUpAndTheFirstLevelUpPaysTheBonus()
	{
		Launch.Returning();
		Player.Log.Clear();
		var items = Otkljucaj();
		GameObject ekran = items.gameObject, thanks = Protok.dijalozi.dijaloziSvi[28];

		Protok.lvlKontroler.PovecajPoene(150);
		Player.Run(3f);
		Assert.Equal(1, Konstante.level);
		Assert.False(ekran.activeSelf);

		Protok.lvlKontroler.PovecajPoene(50);
		Player.Run(3f);
		Assert.Equal(2, Konstante.level);
		Assert.Equal(2, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.True(ekran.activeSelf);
		Assert.Equal(150, Konstante.brojKoina);
		Assert.Equal("2", items.levelNumber.text);
		Assert.Equal("50", items.brojKoina1LevelUp.text);
		Assert.Equal("Coloring Book", items.levelUpItem0.GetComponent<ElementsToUnlockInterface>().textt.text);
		Assert.True(items.levelUpItem0.transform.GetChild(7).gameObject.activeSelf);
		Assert.False(items.levelUpItem2.activeSelf);
		Assert.False(items.goreDijmanti.gameObject.activeSelf);

		Player.Run(4f);
		Player.Tap(Hud, GameObject.Find("DaljeDugme"));
		Assert.True(thanks.activeSelf);
		Assert.Equal(650, Konstante.brojKoina);
		Assert.Equal(650, PlayerPrefs.GetInt("brojKoina"));

		Player.Tap(Hud, GameObject.Find("ThanksDugme"));
		Player.Run(1f);
		Assert.False(thanks.activeSelf);
		Assert.True(Scene.LivingRoomShown());
		Launch.NoErrors();
	}

	// Every fifth level also pays 5 diamonds; a later level-up's tap goes back to the room, no bonus.
	[Fact]
	public void TheLastLevelOfTheTableLeadsToTheMaxLevelScreen()
	{
		string folder = Launch.Returning();
		PlayerPrefs.SetInt("TrenutniLevel", Konstante.maksimalniLevel);
		Launch.Quit();
		Assert.True(Launch.Start(folder));
		Player.Log.Clear();
		Protok.lvlKontroler.PovecajPoene(1000);
		Player.Run(3f);
		Assert.Equal(Konstante.maksimalniLevel, Konstante.level);
		Protok.lvlKontroler.PovecajPoene(600);
		Player.Run(3f);
		Assert.Equal(Konstante.maksimalniLevel + 1, Konstante.level);
		Assert.True(Protok.fullscreenEkrani.ekraniFullScreen[12].activeSelf);
		Assert.DoesNotContain(Player.Log, l => l.Contains("LevelKontroler") || l.StartsWith("Error:"));
	}

	[Fact]
	public void TheFifthLevelPaysFiveDiamondsAndReturnsToTheRoom()
	{
		Launch.Returning();
		PlayerPrefs.SetInt("TrenutniLevel", 4);
		Application.LoadLevel(2);
		Player.Run(2f);
		Player.Log.Clear();
		var items = Otkljucaj();

		Protok.lvlKontroler.PovecajPoene(500);
		Player.Run(3f);
		Assert.Equal(5, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal(180, Konstante.brojKoina);
		Assert.Equal(7, Konstante.brojDijamanata);
		Assert.Equal("5", items.brojDijamanata1LevelUp.text);
		Assert.True(items.goreDijmanti.gameObject.activeSelf);

		Player.Run(4f);
		Player.Tap(Hud, GameObject.Find("DaljeDugme"));
		Assert.False(items.gameObject.activeSelf);
		Assert.False(Protok.dijalozi.dijaloziSvi[28].activeSelf);
		Assert.True(Scene.LivingRoomShown());
		Assert.Equal(180, Konstante.brojKoina);
		Launch.NoErrors();
	}

	// The pet's name is edited through the on-screen keyboard (1 to 13 characters are kept); the
	// info screen shows the birth date.
	[Fact]
	public void ThePetIsRenamedThroughTheKeyboard()
	{
		Launch.Returning();
		Player.Log.Clear();
		GameObject ekran = Protok.fullscreenEkrani.ekraniFullScreen[3];
		var info = ekran.GetComponent<LevelInfoEkran>();
		Player.Tap(Hud, GameObject.Find("LevelDugme"));
		Assert.True(ekran.activeSelf);
		Assert.Equal("Bobbie", info.ime_karaktera_tekst.text);
		Assert.Equal("Date of birth: " + PlayerPrefs.GetString("datumRodjenja"), info.textRodjenjePande.text);

		Player.Tap(Hud, GameObject.Find("IzaberiImeDugme"));
		var tastatura = TouchScreenKeyboard.Opened;
		Assert.Equal("Bobbie", tastatura.text);
		tastatura.text = "Rex";
		Player.Step();
		Assert.Equal("Rex", PlayerPrefs.GetString("imeLjubimca"));
		tastatura.text = "";
		Player.Step();
		tastatura.text = "Fourteen chars";
		Player.Step();
		Assert.Equal("Rex", PlayerPrefs.GetString("imeLjubimca"));
		Assert.Equal("Rex", info.ime_karaktera_tekst.text);
		tastatura.text = "Thirteen char";
		tastatura.active = false;
		Player.Step();
		Assert.Equal("Thirteen char", PlayerPrefs.GetString("imeLjubimca"));

		Player.Tap(Hud, GameObject.Find("xDugmeLevelInfo"));
		Player.Run(1f);
		Assert.False(ekran.activeSelf);
		Assert.True(Scene.LivingRoomShown());
		Launch.NoErrors();
	}

	/// <summary>The player comes back to the game hours after the last daily claim.</summary>
	static void Vrati(double sati)
	{
		PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.AddHours(-sati).ToBinary().ToString());
		Player.Pause(true);
		Player.Pause(false);
		Player.Step();
	}

	// A day after the last claim the reward button shows; Claim on screen 23 credits the day's coins,
	// diamonds, item and food and deals its cards one by one, then the day is marked claimed. After the
	// streak resets, day 0 deals only the cards not yet given: the item stays given.
	[Fact]
	public void ADayLaterTheClaimDealsTheCardsAndCreditsThem()
	{
		Launch.Returning();
		Player.Log.Clear();
		var ekran = Protok.fullscreenEkrani.ekraniFullScreen[23].GetComponent<DialyRewardEkran>();
		var nagrade = Protok.kontrolaNagrada;
		Vrati(25);
		Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));
		Assert.True(nagrade.kovcezi[0].activeSelf);
		void Deli(params string[] prikaz)
		{
			Player.Tap(Hud, nagrade.DugmeNagrade);
			Assert.True(ekran.gameObject.activeSelf);
			foreach (string jedna in prikaz)
			{
				Player.Tap(Hud, GameObject.Find("ClaimDugme"));
				Player.Run(1f);
				Assert.Equal(1, ekran.holderKarte.childCount);
				var karta = ekran.holderKarte.GetChild(0).GetComponent<PodesiKartu>();
				string vidi = karta.novcicIco.activeSelf ? "Novcic " + karta.dobitak.text : karta.dijamantIco.activeSelf ? "Dijamant " + karta.dobitak.text
					: karta.ikoniceItemi[2].activeSelf ? "Item2" : karta.ikoniceHrane[1].activeSelf ? "Hrana1" : "?";
				Assert.Equal(jedna, vidi);
			}
			Player.Tap(Hud, GameObject.Find("ClaimDugme"));
			Player.Run(1f);
			Assert.Equal(0, ekran.holderKarte.childCount);
		}
		Deli("Novcic 100", "Dijamant 3", "Item2", "Hrana1");
		Assert.Equal(200, Konstante.brojKoina);
		Assert.Equal(5, Konstante.brojDijamanata);
		Assert.True(PlayerPrefsX.GetBoolArray("boughtDnevna0", false, 2)[1]);
		Assert.Equal(3, PlayerPrefsX.GetIntArray("brojHranaDrinks", 0, 8)[2]);
		Assert.True(PlayerPrefs.HasKey("PokupioDnevnuNagradu0"));
		Assert.False(nagrade.DugmeNagrade.activeSelf);
		Assert.True(nagrade.slajder.GetChild(0).GetChild(4).gameObject.activeSelf);
		Player.Tap(Hud, GameObject.Find("CloseDugmeDnevneNagrade"));
		Assert.True(Scene.LivingRoomShown());
		Assert.Equal(200, Konstante.brojKoina);

		Vrati(49);
		Vrati(25);
		Deli("Novcic 100", "Dijamant 3", "Hrana1");
		Assert.Equal(6, PlayerPrefsX.GetIntArray("brojHranaDrinks", 0, 8)[2]);
		Launch.NoErrors();
	}

	// The next day is offered 24 to 48 hours after the last claim; sooner nothing is offered, an
	// unclaimed day stays offered, and after 48 hours the button goes and the streak starts again from day 0.
	[Fact]
	public void TheNextDayComesAfter24HoursAndTheStreakResetsAfter48()
	{
		Launch.Returning();
		Player.Log.Clear();
		var nagrade = Protok.kontrolaNagrada;
		Vrati(23);
		Assert.False(nagrade.DugmeNagrade.activeSelf);
		Assert.Equal(-1, PlayerPrefs.GetInt("kojiDanUsao", -1));
		Vrati(25);
		Assert.True(nagrade.DugmeNagrade.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));
		Vrati(30);
		Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));
		nagrade.PokupiNagradu();
		nagrade.PokupiNagradu();
		Assert.Equal(200, Konstante.brojKoina);
		Vrati(10);
		Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));
		Vrati(47);
		Assert.Equal(1, PlayerPrefs.GetInt("kojiDanUsao"));
		Vrati(49);
		Assert.Equal(-1, PlayerPrefs.GetInt("kojiDanUsao"));
		Assert.False(nagrade.DugmeNagrade.activeSelf);
		Assert.False(PlayerPrefs.HasKey("PokupioDnevnuNagradu0"));
		Vrati(25);
		Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));
		Launch.NoErrors();
	}

	// A swipe on the pet completes its mission (the list's entry 1): it is marked, its Google Play
	// achievement unlocks, the banner drops, and the missions screen shows its collect button; collecting pays its diamonds
	// once and brings the next mission.
	[Fact]
	public void ACompletedMissionIsCollectedOnceAndTheNextOneComes()
	{
		Launch.Returning();
		Player.Log.Clear();
		var misije = Protok.kontrolaMisija;
		GameObject stomak = GameObject.Find("StomakKol"), misijeDugme = GameObject.Find("MisijeDugme");

		var kamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		Vector3 tacka = kamera.WorldToScreenPoint(stomak.transform.position);
		Player.Press(new Vector3(tacka.x, tacka.y, 0f));
		Player.Step();
		Player.Release(new Vector3(tacka.x + 60f, tacka.y, 0f));
		Player.Step();
		Assert.Equal("ispunjen", PlayerPrefs.GetString("zadatak1"));
		Assert.True(GameObject.Find("MisijeNotifikacija").GetComponent<Animator>().GetTrigger("spustiAnim"));
		Assert.True(misije.brojNeSakupljenihMisija[0].activeSelf);
		Assert.Contains("ACHIEVEMENT_ID_2", GooglePlayGames.PlayGamesPlatform.UnlockedAchievements);

		Player.Tap(Hud, misijeDugme);
		Player.Step();
		Assert.Equal("MisijaDugme0 MisijaDugme1 MisijaDugme2", string.Join(" ", misije.sliderHolder.Cast<Transform>().Select(t => t.name)));
		var druga = misije.sliderHolder.GetChild(1).GetComponent<PodesiDugmeZaMisije>();
		Assert.Equal("x2", druga.brojDijamanataTXT.text);
		Assert.Equal("1 / 1", druga.loaderOdnosTXT.text);
		Assert.Equal("CollectDugme1", druga.collectDugme.name);
		Assert.True(druga.collectDugme.activeInHierarchy);
		Assert.False(misije.sliderHolder.GetChild(0).GetComponent<PodesiDugmeZaMisije>().collectDugme.activeInHierarchy);

		Player.Tap(Hud, druga.collectDugme);
		Player.Run(0.6f);
		Player.Tap(Hud, druga.collectDugme);   // again while the paid button hides: nothing more
		Player.Run(1f);
		Assert.Equal(4, Konstante.brojDijamanata);
		Assert.True(PlayerPrefs.HasKey("pokupioNagradu1"));
		Assert.Equal("MisijaDugme0 MisijaDugme2 MisijaDugme3", string.Join(" ", misije.sliderHolder.Cast<Transform>().Select(t => t.name)));
		Assert.False(misije.brojNeSakupljenihMisija[0].activeSelf);

		Player.Tap(Hud, GameObject.Find("xDugmeMisije"));
		Player.Tap(Hud, misijeDugme);
		Player.Step();
		Assert.Equal("MisijaDugme0 MisijaDugme2 MisijaDugme3", string.Join(" ", misije.sliderHolder.Cast<Transform>().Select(t => t.name)));
		Assert.Equal(4, Konstante.brojDijamanata);
		Launch.NoErrors();
	}
}
