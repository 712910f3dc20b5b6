// The host's part of scene 2 for the kitchen (room 1) with its plate, the fridge screen 21 and the single fridges.
using System;
using UnityEngine;

public static partial class Scene
{
	/// <summary>The food categories as the fridges' prefab folders spell them.</summary>
	static readonly string[] KategorijeHrane = { "Drinks", "Fast", "Fruits", "Meals", "Sweets", "Veggies" };
	/// <summary>The food categories as the plate's food names spell them.</summary>
	static readonly string[] HraneNaTanjiru = { "Drinks", "Fast", "Fruits", "Meals", "Sweet", "Veggies" };

	static void RegistrujKuhinju()
	{
		// The falling foods the fridges load: HraneKojePadaju/<category>Prefabs/Hrana<n>.
		foreach (string kategorija in KategorijeHrane)
			for (int i = 0; i < 8; i++) Prefab("HraneKojePadaju/" + kategorija + "Prefabs/Hrana" + i, "Hrana" + i).AddComponent<PadajHrano>();
	}

	static void Kuhinja(KontrolaProtokaKrozEkrane protok)
	{
		GameObject[] sobe2D = protok.hudEkrani.sobe2D;
		Transform soba = protok.ekrani3d.sobe3D[1].transform, hud = sobe2D[1].transform;
		var kuhinja = hud.gameObject.AddComponent<KuhinjaSoba>();
		kuhinja.Model = sobe2D[0].GetComponent<DnevnaSoba>().Model;
		kuhinja.pozProzora = Many("Prozor", 2, soba);
		kuhinja.OptionsDugme = Dugme("OptionsDugme", hud);
		kuhinja.OptionsDugme2 = Dugme("OptionsDugme2", hud);
		Dugmad(hud, "DnevnaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme", "SalonDugme", "DressUpDugme", "DecorDugme", "SlikanjeKameromDugme",
			"LevelDugme", "CoinsHolderDugme", "DijamantHolderDugme", "SettingsDugme", "ShopCoinsDugme", "MisijeDugme", "DnevnaNagradaDugme", "ScreenshotDugme", "PotionsDugme");
		// The pet's mouth as the HUD camera sees it (no collider: food is let go over it).
		kuhinja.pozicijaUsta = Obj("Usta", hud).transform;
		kuhinja.pozicijaUsta.position = new Vector3(HudX, 0.6f, 5f);
		// The bits of food that eating leaves on the teeth.
		var komadici = Add<PodesiStrokuNaZubima>("KomadiciHrane", hud);
		komadici.komadiciHrane = Many("KomadicHrane", 12, komadici.transform);

		// The plate below the pet: the owned food one at a time, arrows when there is more, the empty plate opens the fridge.
		var tanjir = Add<KontrolaHraneJedanTanjir2>("KontrolaHraneJedanTanjir2", hud);
		tanjir.slotZaHranu = Obj("SlotZaHranu", tanjir.transform).transform;
		tanjir.slotZaHranu.position = new Vector3(HudX, -3.5f, 5f);
		tanjir.prazanSlot = Obj("PrazanSlot", tanjir.transform).transform;
		tanjir.prazanTanjir = Taster("prazanTanjirDugme", hud);
		tanjir.strelice = Obj("Strelice", tanjir.transform, false);
		Dugmad(tanjir.strelice.transform, "StrelicaLevoDugme", "StrelicaDesnoDugme");
		tanjir.sveHrane = new Transform[48];
		for (int i = 0; i < 48; i++)
		{
			tanjir.sveHrane[i] = Kol("Hrana" + HraneNaTanjiru[i / 8] + i % 8, tanjir.prazanSlot, HudX, -3.5f, 5f, 0.4f).transform;
			tanjir.sveHrane[i].gameObject.SetActive(false);
		}
		kuhinja.tanjiriAnim = new[] { tanjir.gameObject.AddComponent<Animator>() };

		// Screen 21: all six fridges, one category shown at a time; Hrana<n> buys food n of it.
		var full = protok.fullscreenEkrani;
		var frizider = full.ekraniFullScreen[21].AddComponent<FrizideriSvi>();
		Transform ekran = frizider.transform;
		frizider.holderZaKupljenuHranu = Add<HolderKorpa>("HolderKorpa", ekran).transform;
		frizider.hraneZaPozicije = PoliceFrizidera(ekran);
		Dugmad(ekran, "DrinksDugme", "FastFoodDugme", "FruitsDugme", "MealsDugme", "SweetsDugme", "VeggiesDugme", "xDugmeFoodShop", "CoinsHolderDugme");
		frizider.TipoviHrane = Many("TipHrane", 6, ekran);
		frizider.Marker = Many("Marker", 6, ekran);
		string[] cene = { "Drinks", "FastFood", "Fruits", "Meals", "Sweet", "Veggies" }, energije = { "Drink", "FastFood", "Fruits", "Meals", "Sweets", "Veggies" };
		for (int t = 0; t < 6; t++)
		{
			var dugmad = Namirnice(frizider.TipoviHrane[t].transform);
			Set(frizider, "ceneHolder" + cene[t], DecaNamirnica(dugmad, 0));
			Set(frizider, "energije" + energije[t] + "TXT", DecaNamirnica(dugmad, 1));
		}

		// The single fridges go round from screen to screen (Drinks 21 .. Veggies 26 by their arrows); 21-24 are
		// now the fridge above and the shops, so Sweets and Veggies hold the two screens after the last.
		var ekrani = full.ekraniFullScreen;
		Frizider(ekrani[25].AddComponent<Frizider5Sweets>(), "Sweets");
		Frizider(ekrani[26].AddComponent<Frizider6Veggies>(), "Veggies");
	}

	/// <summary>A single fridge: the basket, the shelves, eight foods with their prices and falling prefabs, its buttons.</summary>
	static void Frizider(MonoBehaviour frizider, string kategorija)
	{
		Transform ekran = frizider.transform;
		Set(frizider, "holderZaKupljenuHranu", Add<HolderKorpa>("HolderKorpa", ekran).transform);
		Set(frizider, "hraneZaPozicije", PoliceFrizidera(ekran));
		var padaju = new GameObject[8];
		for (int i = 0; i < 8; i++) padaju[i] = Player.Prefabs["HraneKojePadaju/" + kategorija + "Prefabs/Hrana" + i];
		Set(frizider, "hraneKojePadaju", padaju);
		Set(frizider, "ceneHolder", DecaNamirnica(Namirnice(ekran), 0));
		Dugmad(ekran, "xDugme", "StrelicaLevoDugme", "StrelicaDesnoDugme", "CoinsHolderDugme");
	}

	/// <summary>The eight shelves, in a row above the basket.</summary>
	static Transform[] PoliceFrizidera(Transform ekran)
	{
		var police = new Transform[8];
		for (int i = 0; i < 8; i++)
		{
			police[i] = Obj("Polica" + i, ekran).transform;
			police[i].position = new Vector3(HudX - 1.75f + i * 0.5f, 1f, 5f);
		}
		return police;
	}

	/// <summary>The buy buttons Hrana0..7: each holds its price (text and shadow) and its energy.</summary>
	static Transform[] Namirnice(Transform parent)
	{
		var dugmad = new Transform[8];
		for (int i = 0; i < 8; i++)
		{
			dugmad[i] = Taster("Hrana" + i, parent).transform;
			var cena = Obj("Cena", dugmad[i]).transform;
			Add<TextMesh>("Tekst", cena);
			Add<TextMesh>("Senka", cena);
			Add<TextMesh>("Energija", dugmad[i]);
		}
		return dugmad;
	}

	/// <summary>Child k of each buy button: 0 its price, 1 its energy.</summary>
	static Transform[] DecaNamirnica(Transform[] roditelji, int k) => Array.ConvertAll(roditelji, r => r.GetChild(k));
}
