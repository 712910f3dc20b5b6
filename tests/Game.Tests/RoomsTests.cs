using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Moving between rooms and screens, the pet's needs and the kitchen.
public class RoomsTests
{
	static KontrolaProtokaKrozEkrane Protok() => GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
	static Camera Hud() => GameObject.Find("HudKamera").GetComponent<Camera>();

	// What the player sees: the shown 3D room, HUD, fullscreen screen and dialog.
	static string Prikaz()
	{
		var p = Protok();
		Func<GameObject[], string> aktivni = niz => string.Join(",", Enumerable.Range(0, niz.Length).Where(i => niz[i].activeSelf));
		return "soba " + aktivni(p.ekrani3d.sobe3D) + " hud " + aktivni(p.hudEkrani.sobe2D) + " ekran " + aktivni(p.fullscreenEkrani.ekraniFullScreen) + " dijalog " + aktivni(p.dijalozi.dijaloziSvi);
	}

	static KuhinjaSoba Kuhinja() => Protok().hudEkrani.sobe2D[1].GetComponent<KuhinjaSoba>();

	// Drags the food on the kitchen plate to a point of the HUD and lets it go there.
	static void Prevuci(Transform hrana, Vector3 cilj)
	{
		Player.Press(Hud().WorldToScreenPoint(hrana.position));
		Player.Step();
		Player.Press(Hud().WorldToScreenPoint(cilj));
		Player.Step();
		Player.Release(Hud().WorldToScreenPoint(cilj));
		Player.Step();
	}

	static GameObject Dete(Transform roditelj, string ime) => roditelj.Cast<Transform>().First(t => t.name == ime).gameObject;

	static GameObject NaHudu(int hud, string ime) => Dete(Protok().hudEkrani.sobe2D[hud].transform, ime);

	// The living room's, the kitchen's and the bedroom's HUD buttons and Escape reach their rooms, screens and dialogs.
	[Fact]
	public void HudButtonsAndEscapeReachTheirRoomsScreensAndDialogs()
	{
		Launch.Returning();
		var p = Protok();
		var put = new (int soba, string dugme, string prikaz)[]
		{
			(0, "KuhinjaSobaDugme", "soba 1 hud 1 ekran  dijalog "), (0, "KupatiloSobaDugme", "soba 2 hud 2 ekran  dijalog "),
			(0, "SpavacaSobaDugme", "soba 3 hud 3 ekran  dijalog "), (0, "SalonDugme", "soba 5 hud 5 ekran  dijalog "),
			(0, "DressUpDugme", "soba 6 hud 6 ekran  dijalog "), (0, "DecorDugme", "soba 0 hud 7 ekran  dijalog "),
			(0, "SlikanjeKameromDugme", "soba 11 hud 11 ekran  dijalog "), (0, "LevelDugme", "soba  hud  ekran 3 dijalog "),
			(0, "CoinsHolderDugme", "soba  hud  ekran 22 dijalog "), (0, "DijamantHolderDugme", "soba  hud  ekran 6 dijalog "),
			(0, "SettingsDugme", "soba  hud  ekran 0 dijalog "), (0, "MiniGamesDugme", "soba  hud  ekran 4 dijalog "),
			(0, "ShopCoinsDugme", "soba  hud  ekran 24 dijalog "), (0, "MisijeDugme", "soba  hud  ekran 20 dijalog "),
			(0, "Escape", "soba 0 hud 0 ekran  dijalog 23"),
			(1, "DnevnaSobaDugme", "soba 0 hud 0 ekran  dijalog "), (1, "KupatiloSobaDugme", "soba 2 hud 2 ekran  dijalog "),
			(1, "SpavacaSobaDugme", "soba 3 hud 3 ekran  dijalog "), (1, "SalonDugme", "soba 5 hud 5 ekran  dijalog "),
			(1, "DressUpDugme", "soba 6 hud 6 ekran  dijalog "), (1, "DecorDugme", "soba 1 hud 8 ekran  dijalog "),
			(1, "prazanTanjirDugme", "soba  hud  ekran 21 dijalog "), (1, "PotionsDugme", "soba  hud  ekran 21 dijalog "),
			(1, "CoinsHolderDugme", "soba  hud  ekran 22 dijalog "), (1, "Escape", "soba 1 hud 1 ekran  dijalog 23"),
			(3, "DnevnaSobaDugme", "soba 0 hud 0 ekran  dijalog "), (3, "KuhinjaSobaDugme", "soba 1 hud 1 ekran  dijalog "),
			(3, "DecorDugme", "soba 3 hud 10 ekran  dijalog "), (3, "Escape", "soba 3 hud 3 ekran  dijalog 23"),
		};
		foreach (var (soba, dugme, prikaz) in put)
		{
			p.UgasiSveDijaloge();
			if (soba == 0) p.UpaliSobuDnevnu(); else if (soba == 1) p.UpaliSobuKuhinju(); else p.UpaliSobuSpavacu();
			Player.Step();
			if (dugme == "Escape") Player.Key(KeyCode.Escape); else Player.Tap(Hud(), NaHudu(soba, dugme));
			if (dugme == "SlikanjeKameromDugme") Player.Run(0.25f);   // the photo room's camera starts after 0.2 s
			Assert.Equal(dugme + ": " + prikaz, dugme + ": " + Prikaz());
		}
		// A screen's close goes back to the room it was opened from; Escape on the fridge to the kitchen.
		p.UgasiSveDijaloge();
		p.UpaliSobuKuhinju();
		Player.Tap(Hud(), NaHudu(1, "SettingsDugme"));
		p.UpaliPrethodnuSobu();
		Assert.Equal("soba 1 hud 1 ekran  dijalog ", Prikaz());
		Player.Tap(Hud(), NaHudu(1, "prazanTanjirDugme"));
		Player.Key(KeyCode.Escape);
		Assert.Equal("soba 1 hud 1 ekran  dijalog ", Prikaz());
		Launch.NoErrors();
	}

	// The needs load with their defaults, fall while the game is closed and every second, set
	// the need flags and show on the room buttons.
	[Fact]
	public void NeedsFallWhileClosedAndEachSecondAndShowOnTheRoomButtons()
	{
		string folder = Launch.NewFolder();
		Assert.True(Launch.Start(folder));
		var energija = GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>();
		Assert.Equal((90, 85, 49, 10f), (energija.VratiEnergijuDnevna(), energija.VratiEnergijuKuhinja(), energija.VratiEnergijuKupatilo(), energija.VratiEnergijuSpavaca()));
		Assert.Equal("85 %", energija.kuhinjaDugme.energijaText.text);
		Launch.Quit();

		PlayerPrefs.SetInt("EnergijaKuhinja", 40);
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddMinutes(-10).ToBinary().ToString());
		PlayerPrefs.Save();
		Assert.True(Launch.Start(folder));
		energija = GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>();
		Assert.Equal(10, energija.VratiEnergijuKuhinja());
		Assert.False(Konstante.gladanJe);
		Player.Run(20f);
		Assert.Equal(9, energija.VratiEnergijuKuhinja());
		Assert.True(Konstante.gladanJe);
		Assert.Equal("9 %", energija.kuhinjaDugme.energijaText.text);
		Assert.Equal(0.09f, energija.kuhinjaDugme.progressFillImage.fillAmount, 3);
		Launch.NoErrors();
	}

	// A tap on the head, the belly or an eye plays its reaction; holding and stroking the belly
	// pets the pet, and 8 s of petting ends with the happy reaction; the console opens the mini games
	// and the canvas the colouring book (scene 13).
	[Fact]
	public void TapsAndPettingPlayTheReactions()
	{
		Launch.Returning();
		Animator avatar = Protok().animacije.avatarAnimator;
		foreach (var (deo, animacija) in new[] { ("GlavaKol", 22), ("StomakKol", 21), ("DesnoOkoKol", 19), ("LevoOkoKol", 20) })
		{
			Player.Run(1.5f);
			Player.Tap(Camera.main, GameObject.Find(deo));
			Player.Step();
			Assert.Equal(deo + " " + animacija, deo + " " + avatar.GetInteger("BrojAnimacije"));
		}
		Player.Run(1.5f);

		Vector3 s = Camera.main.WorldToScreenPoint(GameObject.Find("StomakKol").transform.position);
		var energije = GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>();
		int zabava = energije.VratiEnergijuDnevna();
		Player.Press(s);
		Player.Run(0.5f);
		Assert.Equal(25, avatar.GetInteger("BrojAnimacije"));
		Assert.True(Konstante.mazisAvatara);
		for (int i = 0; i < 21; i++)
		{
			Player.Press(s + new Vector3((i + 1) % 2 * 3f, 0f, 0f));
			Player.Run(1f);
		}
		Assert.True(energije.VratiEnergijuDnevna() > zabava);
		Player.Release(s);
		Player.Step();
		Assert.Contains(avatar.GetInteger("BrojAnimacije"), new[] { 27, 28 });
		Assert.False(Konstante.mazisAvatara);

		// A tap on the floor walks the pet there, and it stops on the spot with 30 ms frames too.
		Player.Run(1.5f);
		Transform pet = GameObject.Find("Model").transform.GetChild(0);
		Vector3 naPod = Camera.main.WorldToScreenPoint(Camera.main.transform.position + new Vector3(0.1f, 0f, 0.35f));
		Player.Press(naPod);
		Player.Step();
		Player.Release(naPod);
		for (int i = 0; i < 100; i++) Player.Step(0.03f);
		Assert.Equal(0.1f, pet.position.x, 3);

		Player.Run(1.5f);
		Player.Tap(Camera.main, GameObject.Find("KonzoleGames"));
		Assert.Equal("soba  hud  ekran 4 dijalog ", Prikaz());
		Protok().UpaliPrethodnuSobu();
		Player.Step();
		Player.Tap(Camera.main, GameObject.Find("Kanvasi"));
		Assert.Equal(13, Application.loadedLevel);
		Launch.NoErrors();
	}

	// Food bought in the fridge (screen 21) costs its price, falls into the basket and is
	// counted; on the kitchen plate it is dragged to the mouth, raising the kitchen need.
	[Fact]
	public void FoodBoughtInTheFridgeIsFedFromThePlate()
	{
		Launch.Returning();
		var kuhinja = Kuhinja();
		Player.Tap(Hud(), NaHudu(0, "KuhinjaSobaDugme"));
		Player.Tap(Hud(), NaHudu(1, "prazanTanjirDugme"));
		Transform frizider = kuhinja.frizideriHrana.transform;
		Player.Tap(Hud(), Dete(frizider, "FastFoodDugme"));
		Player.Tap(Hud(), kuhinja.frizideriHrana.TipoviHrane[1].transform.GetChild(3).gameObject);
		Assert.Equal(95, Konstante.brojKoina);
		Assert.Equal(95, PlayerPrefs.GetInt("brojKoina"));
		Player.Run(1f);
		Transform pala = kuhinja.frizideriHrana.holderZaKupljenuHranu.GetChild(0);
		Assert.InRange(pala.position.y, -6.95f, -6.85f);
		Player.Tap(Hud(), Dete(frizider, "xDugmeFoodShop"));
		Assert.Equal("0,0,0,1,0,0,0,0", PlayerPrefs.GetString("brojHranaFast"));

		var energija = GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>();
		int gladan = energija.VratiEnergijuKuhinja(), kupatilo = energija.VratiEnergijuKupatilo();
		Transform hrana = kuhinja.kontrolaHrane.slotZaHranu.GetChild(0);
		Assert.Equal("HranaFast3", hrana.name);
		Prevuci(hrana, kuhinja.pozicijaUsta.position);
		Assert.Equal((Math.Min(100, gladan + 15), kupatilo - 2), (energija.VratiEnergijuKuhinja(), energija.VratiEnergijuKupatilo()));
		Assert.Equal("0,0,0,0,0,0,0,0", PlayerPrefs.GetString("brojHranaFast"));
		Assert.Equal(33, Protok().animacije.avatarAnimator.GetInteger("BrojAnimacije"));
		Launch.NoErrors();
	}

	// Without enough coins nothing is bought and dialog 3 opens; a single-fridge screen
	// buys, drops and counts the same way, under the key the plate reads.
	[Fact]
	public void NotEnoughCoinsOpensDialog3AndASingleFridgeBuysTheSameWay()
	{
		Launch.Returning();
		var p = Protok();
		var kuhinja = Kuhinja();
		Transform frizider = kuhinja.frizideriHrana.transform;
		Konstante.brojKoina = 20;
		Player.Tap(Hud(), NaHudu(0, "KuhinjaSobaDugme"));
		Player.Tap(Hud(), NaHudu(1, "prazanTanjirDugme"));
		Player.Tap(Hud(), Dete(frizider, "MealsDugme"));
		Player.Tap(Hud(), kuhinja.frizideriHrana.TipoviHrane[3].transform.GetChild(7).gameObject);
		Assert.Equal(20, Konstante.brojKoina);
		Assert.Equal(0, kuhinja.frizideriHrana.holderZaKupljenuHranu.childCount);
		Assert.Equal("soba  hud  ekran 21 dijalog 3", Prikaz());
		p.UgasiSveDijaloge();
		Player.Tap(Hud(), Dete(frizider, "xDugmeFoodShop"));
		Assert.Equal("0,0,0,0,0,0,0,0", PlayerPrefs.GetString("brojHranaMeals"));

		// The single fridges go round by their arrows: Sweets (25) to Veggies (26).
		p.UpaliFrizider(25);
		Player.Tap(Hud(), Dete(p.fullscreenEkrani.ekraniFullScreen[25].transform, "StrelicaDesnoDugme"));
		var povrce = p.fullscreenEkrani.ekraniFullScreen[26].GetComponent<Frizider6Veggies>();
		Assert.Equal("soba  hud  ekran 26 dijalog ", Prikaz());
		Player.Tap(Hud(), Dete(povrce.transform, "Hrana2"));
		Assert.Equal(14, Konstante.brojKoina);
		Assert.Equal("Hrana2(Clone)", povrce.holderZaKupljenuHranu.GetChild(0).name);
		Player.Tap(Hud(), Dete(povrce.transform, "xDugme"));
		Assert.Equal("0,0,1,0,0,0,0,0", PlayerPrefs.GetString("brojHranaVeggies"));
		Assert.Equal("HranaVeggies2", kuhinja.kontrolaHrane.slotZaHranu.GetChild(0).name);
		Launch.NoErrors();
	}

	// Food let go away from the mouth, or offered to a full pet, goes back on the plate
	// and is not eaten.
	[Fact]
	public void FoodAwayFromTheMouthOrForAFullPetGoesBackOnThePlate()
	{
		string folder = Launch.Returning();
		Launch.Quit();
		PlayerPrefs.SetInt("EnergijaKuhinja", 50);
		PlayerPrefsX.SetIntArray("brojHranaMeals", new[] { 0, 0, 0, 0, 0, 0, 0, 2 });
		PlayerPrefs.Save();
		Assert.True(Launch.Start(folder));
		var kuhinja = Kuhinja();
		var energija = GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>();
		Player.Tap(Hud(), NaHudu(0, "KuhinjaSobaDugme"));
		Transform hrana = kuhinja.kontrolaHrane.slotZaHranu.GetChild(0);
		Vector3 naTanjiru = hrana.position;
		Prevuci(hrana, kuhinja.pozicijaUsta.position + new Vector3(1f, 0f, 0f));
		Assert.Equal((50, naTanjiru), (energija.VratiEnergijuKuhinja(), hrana.position));
		Prevuci(hrana, kuhinja.pozicijaUsta.position);
		Assert.Equal(100, energija.VratiEnergijuKuhinja());
		Player.Run(0.5f);
		hrana = kuhinja.kontrolaHrane.slotZaHranu.GetChild(0);
		Prevuci(hrana, kuhinja.pozicijaUsta.position);
		Assert.Equal((100, naTanjiru, true), (energija.VratiEnergijuKuhinja(), hrana.position, hrana.gameObject.activeSelf));
		Assert.Equal("0,0,0,0,0,0,0,1", PlayerPrefs.GetString("brojHranaMeals"));
		Launch.NoErrors();
	}
}
