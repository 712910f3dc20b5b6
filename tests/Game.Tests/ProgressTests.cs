using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 11 (levels), 12 (daily rewards) and 13 (missions and achievements).
public class ProgressTests
{
	static KontrolaProtokaKrozEkrane Protok => GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
	static Camera Hud => GameObject.Find("HudKamera").GetComponent<Camera>();
	static AchCounter Ach => GameObject.Find("AchCounter").GetComponent<AchCounter>();

	/// <summary>Puts script T on a screen or dialog of scene 2 with the named buttons (colliders before the
	/// HUD camera), as the scene holds it; podesi sets what the inspector would, the rest is filled.</summary>
	static T Ekran<T>(GameObject go, string dugmad, Action<T> podesi = null) where T : MonoBehaviour
	{
		T s = null;
		Player.Build(() =>
		{
			string[] imena = dugmad.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < imena.Length; i++)
			{
				var d = Scene.Obj(imena[i], go.transform);
				d.AddComponent<BoxCollider>();
				d.transform.position = Hud.transform.position + new Vector3(-4f + i, 0f, 5f);
			}
			s = go.GetComponent<T>() ?? go.AddComponent<T>();
			podesi?.Invoke(s);
			Inspektor.Roots.Add(go);
			Inspektor.Roots.Add(Protok.gameObject);
			Inspektor.Roots.Add(Hud.gameObject);
			Inspektor.Roots.Add(GameObject.Find("CoinsKontroler"));
			Inspektor.Roots.Add(GameObject.Find("Komunikacija"));
			Inspektor.FillScene();
		});
		return s;
	}

	/// <summary>The scene's mission list (AchCounter.spisakZadataka): n missions, each done once, mission i
	/// paying i+1 diamonds (entry 4 is the one a level-up reports).</summary>
	static void Misije(int n)
	{
		for (int i = 0; i < n; i++)
			Ach.spisakZadataka.Add(new AchCounter.Zadaci { ime_zadatka = "Misija" + i, xmlBrojZaImeMisije = i, samoJedanZadatak = true, brojMisijaKojeTrebaIzvrsiti = 1, brojDijamanata = i + 1 });
	}

	/// <summary>The level-up screen (2) and the thanks dialog (28) as scene 2 holds them; the living room's
	/// decor has two items unlocked at the given level.</summary>
	static ItemsControllScript LevelUpEkran(int level)
	{
		var nagrade = Protok.kontrolaNagrada;
		var kategorija = new DecorDnevna.Category { elements = new DecorDnevna.ElementList() };
		kategorija.elements.Add(new DecorDnevna.Element { unlockAtLvl = level, localizationIndex = 526 });
		kategorija.elements.Add(new DecorDnevna.Element { unlockAtLvl = level, localizationIndex = 526 });
		nagrade.dnevnaKontrola.catArray = new[] { kategorija };
		GameObject ekran = Protok.fullscreenEkrani.ekraniFullScreen[2];
		ekran.name = "2LevelUpEkran";
		ItemsControllScript items = null;
		Ekran<LevelUpEkran>(ekran, "DaljeDugme", s =>
		{
			items = s.itemsControll = ekran.AddComponent<ItemsControllScript>();
			items.livingControll = nagrade.dnevnaKontrola;
			items.kitchenControll = nagrade.kuhinjaKontrola;
			items.bathroomControll = nagrade.kupatiloKontrola;
			items.bedroomControll = nagrade.spavacaKontrola;
			items.characterControll = nagrade.dressKontrola;
			GameObject Stavka(string ime)
			{
				var el = Scene.Add<ElementsToUnlockInterface>(ime, ekran.transform);
				el.icons = Scene.Many("Ikona", 31, el.transform);
				return el.gameObject;
			}
			items.levelUpItem0 = Stavka("Item0");
			items.levelUpItem1 = Stavka("Item1");
			items.levelUpItem2 = Stavka("Item2");
		});
		GameObject thanks = Protok.dijalozi.dijaloziSvi[28];
		Ekran<ThanksDijalog>(thanks, "ThanksDugme", s =>
		{
			s.podesavanjeEkran = Scene.Add<PodesavanjeDijaloga2>("PodesavanjeEkran", thanks.transform).gameObject;
			s.clips = new[] { new AnimationClip() };
		});
		return items;
	}

	// Job 11: points past the threshold level the pet up; the level-up screen pays its coins and shows the
	// unlocked items; the first level-up's tap opens the thanks dialog with the 500-coin bonus.
	[Fact]
	public void PointsLevelUpAndTheFirstLevelUpPaysTheBonus()
	{
		Launch.Returning();
		Player.Log.Clear();
		Misije(5);
		var items = LevelUpEkran(2);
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
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("Error:"));
	}

	// Job 11: every fifth level also pays 5 diamonds; a later level-up's tap goes back to the room, no bonus.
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
		Assert.DoesNotContain(Player.Log, l => l.Contains("LevelKontroler"));
	}

	[Fact]
	public void TheFifthLevelPaysFiveDiamondsAndReturnsToTheRoom()
	{
		Launch.Returning();
		PlayerPrefs.SetInt("TrenutniLevel", 4);
		Application.LoadLevel(2);
		Player.Run(2f);
		Player.Log.Clear();
		Misije(5);
		var items = LevelUpEkran(5);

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
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("Error:"));
	}

	// Job 11: the pet's name is edited through the on-screen keyboard (1 to 13 characters are kept); the
	// info screen shows the birth date.
	[Fact]
	public void ThePetIsRenamedThroughTheKeyboard()
	{
		Launch.Returning();
		Player.Log.Clear();
		GameObject ekran = Protok.fullscreenEkrani.ekraniFullScreen[3];
		var info = Ekran<LevelInfoEkran>(ekran, "IzaberiImeDugme xDugmeLevelInfo");
		GameObject dugme = null;
		Player.Build(() =>
		{
			dugme = Scene.Obj("LevelDugme", Protok.hudEkrani.sobe2D[0].transform);
			dugme.AddComponent<BoxCollider>();
			dugme.transform.position = Hud.transform.position + new Vector3(0f, 2f, 5f);
		});
		Player.Tap(Hud, dugme);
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
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("Error:"));
	}

	static KontrolaDnevnihNagrada.Karta Karta(KontrolaDnevnihNagrada.TipKarte tip) => new KontrolaDnevnihNagrada.Karta { imeKarte = tip.ToString(), tipKarte = tip };

	/// <summary>The daily rewards as scene 2 holds them: day 0 deals 100 coins, 3 diamonds, the living room's
	/// item 0/1 and 3 drinks of kind 2, day 1 deals 200 coins; the day slider, the chests, the living room's
	/// reward button, and screen 23 with its buttons and the card prefab.</summary>
	static DialyRewardEkran DnevneNagrade()
	{
		var nagrade = Protok.kontrolaNagrada;
		var karte = new[] { Karta(KontrolaDnevnihNagrada.TipKarte.Novcic), Karta(KontrolaDnevnihNagrada.TipKarte.Dijmanat), Karta(KontrolaDnevnihNagrada.TipKarte.Item), Karta(KontrolaDnevnihNagrada.TipKarte.Hrana) };
		karte[0].brojNovcica = 100;
		karte[1].brojDijamanta = 3;
		karte[2].itemi = new[] { new KontrolaDnevnihNagrada.Items { kojaSoba = KontrolaDnevnihNagrada.Soba.dnevna, brojItema = 1, ikonicaItemi = 2 } };
		karte[3].hrane = new KontrolaDnevnihNagrada.TipoviHrane { kojaHrana = KontrolaDnevnihNagrada.TipHrane.Drinks, redBrojHrane = 2, kolicinaHrane = 3, ikonicaHrana = 1 };
		nagrade.spisakNagrada.Add(new KontrolaDnevnihNagrada.Nagrade { kojiDan = "Dan0", sveKarte = karte });
		var dan1 = Karta(KontrolaDnevnihNagrada.TipKarte.Novcic);
		dan1.brojNovcica = 200;
		nagrade.spisakNagrada.Add(new KontrolaDnevnihNagrada.Nagrade { kojiDan = "Dan1", sveKarte = new[] { dan1 } });
		nagrade.KljuceviZaHrane = new[] { "brojHranaDrinks", "brojHranaFast", "brojHranaFruits", "brojHranaMeals", "brojHranaSweet", "brojHranaVeggies" };
		var kategorija = new DecorDnevna.Category { elements = new DecorDnevna.ElementList() };
		kategorija.elements.Add(new DecorDnevna.Element());
		kategorija.elements.Add(new DecorDnevna.Element());
		nagrade.dnevnaKontrola.catArray = new[] { kategorija };
		Player.Build(() =>
		{
			var karta = new GameObject("CardsWrap");
			var podesi = karta.AddComponent<PodesiKartu>();
			Scene.Obj("Animacija", Scene.Obj("Okvir", Scene.Obj("Karta", karta.transform).transform).transform).AddComponent<Animator>();
			podesi.ikoniceHrane = Scene.Many("Hrana", 4, karta.transform);
			podesi.ikoniceItemi = Scene.Many("Item", 4, karta.transform);
			Player.Prefabs["Karte/CardsWrap"] = karta;
			Inspektor.Roots.Add(karta);
			Inspektor.FillScene();
			nagrade.slajder = Scene.Obj("Slajder", nagrade.transform).transform;
			for (int i = 0; i < 3; i++) Scene.Many("Stanje", 5, Scene.Add<DugmeZadatak>("Dan" + i, nagrade.slajder).transform);
			nagrade.DugmeNagrade = Scene.Obj("DnevnaNagradaDugme", Protok.hudEkrani.sobe2D[0].transform, false);
			nagrade.DugmeNagrade.AddComponent<Animator>();
			nagrade.DugmeNagrade.AddComponent<BoxCollider>();
			nagrade.DugmeNagrade.transform.position = Hud.transform.position + new Vector3(2f, 2f, 5f);
		});
		GameObject ekran = Protok.fullscreenEkrani.ekraniFullScreen[23];
		return Ekran<DialyRewardEkran>(ekran, "ClaimDugme CloseDugmeDnevneNagrade", s =>
		{
			s.rectScroll = new GameObject("Scroll", typeof(RectTransform)).AddComponent<ScrollRect>();
			s.rectScroll.transform.SetParent(ekran.transform);
			s.rectScroll.content = (RectTransform)new GameObject("Sadrzaj", typeof(RectTransform)).transform;
			s.rectScroll.content.SetParent(s.rectScroll.transform);
			s.animatorHolder = Scene.Obj("Kovcezi", ekran.transform).transform;
			nagrade.kovcezi = Scene.Many("Kovceg", 3, s.animatorHolder);
			foreach (var kovceg in nagrade.kovcezi) Scene.Obj("Animacija", kovceg.transform).AddComponent<Animator>();
			s.holderKarte = nagrade.holderKarte = Scene.Obj("HolderKarte", ekran.transform).transform;
		});
	}

	/// <summary>The player comes back to the game hours after the last daily claim.</summary>
	static void Vrati(double sati)
	{
		PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.AddHours(-sati).ToBinary().ToString());
		Player.Pause(true);
		Player.Pause(false);
		Player.Step();
	}

	// Job 12: a day after the last claim the reward button shows; Claim on screen 23 credits the day's coins,
	// diamonds, item and food and deals its cards one by one, then the day is marked claimed.
	[Fact]
	public void ADayLaterTheClaimDealsTheCardsAndCreditsThem()
	{
		Launch.Returning();
		Player.Log.Clear();
		var ekran = DnevneNagrade();
		var nagrade = Protok.kontrolaNagrada;
		Vrati(25);
		Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));
		Assert.True(nagrade.kovcezi[0].activeSelf);
		Player.Tap(Hud, nagrade.DugmeNagrade);
		Assert.True(ekran.gameObject.activeSelf);

		string[] prikaz = { "Novcic 100", "Dijamant 3", "Item2", "Hrana1" };
		for (int i = 0; i < 4; i++)
		{
			Player.Tap(Hud, GameObject.Find("ClaimDugme"));
			Player.Run(1f);
			Assert.Equal(1, ekran.holderKarte.childCount);
			var karta = ekran.holderKarte.GetChild(0).GetComponent<PodesiKartu>();
			string vidi = karta.novcicIco.activeSelf ? "Novcic " + karta.dobitak.text : karta.dijamantIco.activeSelf ? "Dijamant " + karta.dobitak.text
				: karta.ikoniceItemi[2].activeSelf ? "Item2" : karta.ikoniceHrane[1].activeSelf ? "Hrana1" : "?";
			Assert.Equal(prikaz[i], vidi);
		}
		Assert.Equal(200, Konstante.brojKoina);
		Assert.Equal(5, Konstante.brojDijamanata);
		Assert.True(PlayerPrefsX.GetBoolArray("boughtDnevna0", false, 2)[1]);
		Assert.Equal(3, PlayerPrefsX.GetIntArray("brojHranaDrinks", 0, 8)[2]);
		Assert.True(PlayerPrefs.HasKey("PokupioDnevnuNagradu0"));

		Player.Tap(Hud, GameObject.Find("ClaimDugme"));
		Player.Run(1f);
		Assert.Equal(0, ekran.holderKarte.childCount);
		Assert.False(nagrade.DugmeNagrade.activeSelf);
		Assert.True(nagrade.slajder.GetChild(0).GetChild(4).gameObject.activeSelf);
		Player.Tap(Hud, GameObject.Find("CloseDugmeDnevneNagrade"));
		Assert.True(Scene.LivingRoomShown());
		Assert.Equal(200, Konstante.brojKoina);
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("Error:"));
	}

	// Job 12: the next day is offered 24 to 48 hours after the last claim; sooner nothing is offered, an
	// unclaimed day stays offered, and after 48 hours the streak starts again from day 0.
	[Fact]
	public void TheNextDayComesAfter24HoursAndTheStreakResetsAfter48()
	{
		Launch.Returning();
		Player.Log.Clear();
		DnevneNagrade();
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
		Assert.False(PlayerPrefs.HasKey("PokupioDnevnuNagradu0"));
		Vrati(25);
		Assert.Equal(0, PlayerPrefs.GetInt("kojiDanUsao"));
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("Error:"));
	}

	// Job 13: a swipe on the pet completes its mission (the list's entry 1): it is marked, its Google Play
	// achievement unlocks, and the missions screen shows its collect button; collecting pays its diamonds
	// once and brings the next mission.
	[Fact]
	public void ACompletedMissionIsCollectedOnceAndTheNextOneComes()
	{
		Launch.Returning();
		Misije(5);
		Application.LoadLevel(2);
		Player.Run(2f);
		Player.Log.Clear();
		Hud.transform.position = new Vector3(1000f, 0f, 0f);
		var misije = Protok.kontrolaMisija;
		GameObject ekran = Protok.fullscreenEkrani.ekraniFullScreen[20], stomak = null, misijeDugme = null;
		Player.Build(() =>
		{
			var dugme = new GameObject("DugmeMisije", typeof(RectTransform));
			var podesi = dugme.AddComponent<PodesiDugmeZaMisije>();
			dugme.AddComponent<PodesiGrafikuDugmeta>();
			dugme.AddComponent<Animator>();
			podesi.grafikaNijeUzetaNagrada = Scene.Obj("SpremnaNagrada", dugme.transform, false);
			podesi.collectDugme = Scene.Obj("CollectDugme", podesi.grafikaNijeUzetaNagrada.transform);
			podesi.collectDugme.AddComponent<BoxCollider>();
			Player.Prefabs["Misije/DugmeMisije"] = dugme;
			Inspektor.Roots.Add(dugme);
			Inspektor.FillScene();
			stomak = Scene.Obj("StomakKol", GameObject.Find("Model").transform);
			stomak.AddComponent<BoxCollider>();
			stomak.transform.position = new Vector3(0f, -0.5f, 3f);
			misijeDugme = Scene.Obj("MisijeDugme", Protok.hudEkrani.sobe2D[0].transform);
			misijeDugme.AddComponent<BoxCollider>();
			misijeDugme.transform.position = Hud.transform.position + new Vector3(3f, 3f, 5f);
			misije.brojNeSakupljenihMisija = new[] { Scene.Obj("MisijeZnak", misijeDugme.transform, false) };
		});
		Ekran<MisijaEkran>(ekran, "xDugmeMisije", s =>
		{
			misije.sliderHolder = Scene.Obj("Misije", ekran.transform).transform;
			misije.sliderHolder.position = Hud.transform.position + new Vector3(0f, 0f, 5f);
		});

		var kamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		Vector3 tacka = kamera.WorldToScreenPoint(stomak.transform.position);
		Player.Press(new Vector3(tacka.x, tacka.y, 0f));
		Player.Step();
		Player.Release(new Vector3(tacka.x + 60f, tacka.y, 0f));
		Player.Step();
		Assert.Equal("ispunjen", PlayerPrefs.GetString("zadatak1"));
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
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("Error:"));
	}
}
