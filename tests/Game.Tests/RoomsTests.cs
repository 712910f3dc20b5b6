using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 2 (moving between rooms and screens), 3 (the pet's needs) and 4 (kitchen).
public class RoomsTests
{
	static KontrolaProtokaKrozEkrane Protok() => GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
	static Camera Hud() => GameObject.Find("HudKamera").GetComponent<Camera>();

	// A HUD button (a collider the HUD camera sees) at (x, y) in front of the HUD camera.
	static GameObject Dugme(string ime, Transform roditelj, float x, float y, bool aktivan = true)
	{
		var dugme = Scene.Obj(ime, roditelj, aktivan);
		dugme.transform.position = Hud().transform.position + new Vector3(x, y, 5f);
		dugme.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.1f);
		return dugme;
	}

	// What the player sees: the shown 3D room, HUD, fullscreen screen and dialog.
	static string Prikaz()
	{
		var p = Protok();
		Func<GameObject[], string> aktivni = niz => string.Join(",", Enumerable.Range(0, niz.Length).Where(i => niz[i].activeSelf));
		return "soba " + aktivni(p.ekrani3d.sobe3D) + " hud " + aktivni(p.hudEkrani.sobe2D) + " ekran " + aktivni(p.fullscreenEkrani.ekraniFullScreen) + " dijalog " + aktivni(p.dijalozi.dijaloziSvi);
	}

	static readonly string[] Dugmici = { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme", "SalonDugme", "DressUpDugme", "DecorDugme", "SlikanjeKameromDugme", "LevelDugme", "CoinsHolderDugme", "DijamantHolderDugme", "SettingsDugme", "MiniGamesDugme", "ShopCoinsDugme", "MisijeDugme", "prazanTanjirDugme", "PotionsDugme" };

	// The living room's, the kitchen's and the bedroom's HUD buttons, the kitchen as scene 2 holds it (room 1, the
	// plate of owned food on HUD 1) and the fridge screen 21 with its tabs and shelves.
	static KuhinjaSoba Kuhinja()
	{
		var p = Protok();
		KuhinjaSoba kuhinja = null;
		Player.Build(() =>
		{
			Misije();
			Hud().transform.position = new Vector3(1000f, 0f, 0f);
			foreach (int s in new[] { 0, 1, 3 })
				for (int i = 0; i < Dugmici.Length; i++) Dugme(Dugmici[i], p.hudEkrani.sobe2D[s].transform, -2.5f + i % 6 * 0.5f, 4.5f - i / 6 * 0.5f);
			Transform soba = p.ekrani3d.sobe3D[1].transform, hud = p.hudEkrani.sobe2D[1].transform;
			kuhinja = hud.gameObject.AddComponent<KuhinjaSoba>();
			kuhinja.Model = p.hudEkrani.sobe2D[0].GetComponent<DnevnaSoba>().Model;
			kuhinja.pozProzora = Scene.Many("Prozor", 2, soba);
			kuhinja.OptionsDugme = Scene.Dugme("OptionsDugme", hud);
			kuhinja.OptionsDugme2 = Scene.Dugme("OptionsDugme2", hud);
			kuhinja.pozicijaUsta = Dugme("Usta", hud, 0f, 1f).transform;
			UnityEngine.Object.Destroy(kuhinja.pozicijaUsta.GetComponent<BoxCollider>());
			kuhinja.logicKuhinja = Scene.Add<DecorKuhinja>("DecorKuhinja", soba);
			kuhinja.logicKuhinja.catArray = Enumerable.Range(0, 6).Select(i => new DecorKuhinja.Category { elements = new DecorKuhinja.ElementList() }).ToArray();
			foreach (var kategorija in kuhinja.logicKuhinja.catArray) kategorija.elements.Add(new DecorKuhinja.Element { active = true, Object1 = Scene.Obj("Element", soba) });

			var tanjir = kuhinja.kontrolaHrane = Scene.Add<KontrolaHraneJedanTanjir2>("Tanjir", hud);
			tanjir.slotZaHranu = Dugme("SlotZaHranu", tanjir.transform, 0f, -3f).transform;
			tanjir.prazanSlot = Scene.Obj("PrazanSlot", tanjir.transform).transform;
			tanjir.prazanTanjir = NaHudu(1, "prazanTanjirDugme");
			string[] tipovi = { "Drinks", "Fast", "Fruits", "Meals", "Sweet", "Veggies" };
			tanjir.sveHrane = Enumerable.Range(0, 48).Select(i => Dugme("Hrana" + tipovi[i / 8] + i % 8, tanjir.prazanSlot, 0f, -3f, false).transform).ToArray();

			var frizider = p.fullscreenEkrani.ekraniFullScreen[21].AddComponent<FrizideriSvi>();
			Transform ekran = frizider.transform;
			frizider.holderZaKupljenuHranu = Scene.Add<HolderKorpa>("Korpa", ekran).transform;
			frizider.hraneZaPozicije = Enumerable.Range(0, 8).Select(i => Scene.Obj("Polica" + i, ekran).transform).ToArray();
			frizider.TipoviHrane = Scene.Many("TipHrane", 6, ekran);
			frizider.Marker = Scene.Many("Marker", 6, ekran);
			for (int t = 0; t < 6; t++)
			{
				Dugme(new[] { "DrinksDugme", "FastFoodDugme", "FruitsDugme", "MealsDugme", "SweetsDugme", "VeggiesDugme" }[t], ekran, -2.5f + t * 0.5f, 4.5f);
				for (int i = 0; i < 8; i++) Dugme("Hrana" + i, frizider.TipoviHrane[t].transform, -2f + i * 0.5f, 0f);
			}
			Dugme("xDugmeFoodShop", ekran, 2.5f, 4f);
			kuhinja.frizideriHrana = frizider;
			Popuni();
		});
		return kuhinja;
	}

	// The inspector's part for what a test adds to scene 2: unset fields point at the scene's objects.
	static void Popuni()
	{
		foreach (var koren in new[] { "KontrolaProtokaKrozEkrane", "CoinsKontroler", "Main Camera", "HudKamera" }) Inspektor.Roots.Add(GameObject.Find(koren));
		Inspektor.FillScene();
	}

	// The mission list of scene 0 that taps and meals report to (no mission active).
	static void Misije()
	{
		var ach = GameObject.Find("AchCounter").GetComponent<AchCounter>();
		while (ach.spisakZadataka.Length <= 100) ach.spisakZadataka.Add(new AchCounter.Zadaci());
	}

	// The pet's colliders (head, belly, eyes) and the living room's game console and canvas in front
	// of the main camera, the HUD camera kept apart from the rooms.
	static Transform Ljubimac()
	{
		Transform model = Protok().hudEkrani.sobe2D[0].GetComponent<DnevnaSoba>().Model;
		Player.Build(() =>
		{
			Misije();
			Hud().transform.position = new Vector3(1000f, 0f, 0f);
			var delovi = new (string ime, float x, float y)[] { ("GlavaKol", 0f, 0.5f), ("StomakKol", 0f, -0.5f), ("DesnoOkoKol", 0.4f, 0.9f), ("LevoOkoKol", -0.4f, 0.9f), ("KonzoleGames", 1f, -1.2f), ("Kanvasi", -1f, -1.2f) };
			foreach (var (ime, x, y) in delovi)
			{
				var deo = Scene.Obj(ime, model);
				deo.transform.position = new Vector3(x, y, 3f);
				deo.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
			}
		});
		return model;
	}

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

	// Job 2: the living room's, the kitchen's and the bedroom's HUD buttons and Escape reach their rooms, screens and dialogs.
	[Fact]
	public void HudButtonsAndEscapeReachTheirRoomsScreensAndDialogs()
	{
		Launch.Returning();
		var p = Protok();
		Kuhinja();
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
	}

	// Job 3: the needs load with their defaults, fall while the game is closed and every second, set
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
	}

	// Job 3: a tap on the head, the belly or an eye plays its reaction; holding and stroking the belly
	// pets the pet, and 8 s of petting ends with the happy reaction; the console opens the mini games
	// and the canvas the colouring book (scene 13).
	[Fact]
	public void TapsAndPettingPlayTheReactions()
	{
		Launch.Returning();
		Transform model = Ljubimac();
		Animator avatar = Protok().animacije.avatarAnimator;
		foreach (var (deo, animacija) in new[] { ("GlavaKol", 22), ("StomakKol", 21), ("DesnoOkoKol", 19), ("LevoOkoKol", 20) })
		{
			Player.Run(1.5f);
			Player.Tap(Camera.main, Dete(model, deo));
			Player.Step();
			Assert.Equal(deo + " " + animacija, deo + " " + avatar.GetInteger("BrojAnimacije"));
		}
		Player.Run(1.5f);

		Vector3 s = Camera.main.WorldToScreenPoint(Dete(model, "StomakKol").transform.position);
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

		Player.Run(1.5f);
		Player.Tap(Camera.main, Dete(model, "KonzoleGames"));
		Assert.Equal("soba  hud  ekran 4 dijalog ", Prikaz());
		Protok().UpaliPrethodnuSobu();
		Player.Step();
		Player.Tap(Camera.main, Dete(model, "Kanvasi"));
		Assert.Equal(13, Application.loadedLevel);
	}

	// Job 4: food bought in the fridge (screen 21) costs its price, falls into the basket and is
	// counted; on the kitchen plate it is dragged to the mouth, raising the kitchen need.
	[Fact]
	public void FoodBoughtInTheFridgeIsFedFromThePlate()
	{
		Launch.Returning();
		var kuhinja = Kuhinja();
		var prefab = new GameObject("Hrana3");
		Player.Prefabs["HraneKojePadaju/FastPrefabs/Hrana3"] = prefab;
		prefab.AddComponent<PadajHrano>();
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
	}

	// Job 4 rules: without enough coins nothing is bought and dialog 3 opens; a single-fridge screen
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

		Frizider6Veggies povrce = null;
		Player.Build(() =>
		{
			var sablon = new GameObject("Hrana2");
			Player.Prefabs["HraneKojePadaju/VeggiesPrefabs/Hrana2"] = sablon;
			sablon.AddComponent<PadajHrano>();
			var ekran = Scene.Obj("FriziderVeggies", p.fullscreenEkrani.transform, false);
			p.fullscreenEkrani.ekraniFullScreen = p.fullscreenEkrani.ekraniFullScreen.Append(ekran).ToArray();
			povrce = ekran.AddComponent<Frizider6Veggies>();
			povrce.holderZaKupljenuHranu = Scene.Add<HolderKorpa>("Korpa", ekran.transform).transform;
			povrce.hraneZaPozicije = Enumerable.Range(0, 8).Select(i => Scene.Obj("Polica" + i, ekran.transform).transform).ToArray();
			povrce.hraneKojePadaju = Enumerable.Repeat(sablon, 8).ToArray();
			for (int i = 0; i < 8; i++) Dugme("Hrana" + i, ekran.transform, -2f + i * 0.5f, 0f);
			Dugme("xDugme", ekran.transform, 2.5f, 4f);
			Popuni();
		});
		p.UpaliFrizider(p.fullscreenEkrani.ekraniFullScreen.Length - 1);
		Player.Tap(Hud(), Dete(povrce.transform, "Hrana2"));
		Assert.Equal(14, Konstante.brojKoina);
		Assert.Equal("Hrana2(Clone)", povrce.holderZaKupljenuHranu.GetChild(0).name);
		Player.Tap(Hud(), Dete(povrce.transform, "xDugme"));
		Assert.Equal("0,0,1,0,0,0,0,0", PlayerPrefs.GetString("brojHranaVeggies"));
		Assert.Equal("HranaVeggies2", kuhinja.kontrolaHrane.slotZaHranu.GetChild(0).name);
	}

	// Job 4 rules: food let go away from the mouth, or offered to a full pet, goes back on the plate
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
	}
}
