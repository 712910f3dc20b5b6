using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Job 8: dress-up; job 9: decorating the four rooms.
public class DecorTests
{
	static KontrolaProtokaKrozEkrane protok;
	static Camera hud;
	static int mesto, pocetak;
	static readonly Color[] paleta = { Color.red, Color.green, Color.blue, Color.yellow, Color.black, Color.gray };

	// Each room: how it opens, its interface, its categories (by index), and its saved keys.
	static readonly (string otvori, Type tip, string kategorije, string vidjeno, string kupljeno, string aktivno, string boja)[] Sobe = {
		("UpaliDecorSobuDnevnu", typeof(DecorDnevnaInterfejs), "KonzolaSlike KonzolaGames Pod Prozor Tepih Zid", "DnevnaSeen", "boughtDnevna", "dnevnaActive", "colorActiveDnevnaC"),
		("UpaliDecorSobuKuhinju", typeof(DecorKuhinjaInterfejs), "Elementi Frizideri Pod Prozor Stoljnak Zid", "KuhinjaSeen", "boughtKuhinja", "kuhinjaActive", "colorActiveKuhinjaC"),
		("UpaliDecorSobuKupatilo", typeof(DecorKupatiloInterfejs), "Lavaboi Kade Pod Prozor Tepih Zid", "BathroomSeen", "boughtBathroom", "bathActive", "colorActiveBathC"),
		("UpaliDecorSobuSpavacu", typeof(DecorSpavacaInterfejs), "Lampe Kreveti Pod Prozor Tepih Zid Posteljina Orman Slike", "SpavacaSeen", "boughtSpavaca", "spavacaActive", "colorActiveSpavacaC"),
	};

	static void Set(object o, string polje, object v) => o.GetType().GetField(polje).SetValue(o, v);
	static T F<T>(object o, string polje) => (T)o.GetType().GetField(polje).GetValue(o);
	static void Tap(object ekran, string dugme) => Player.Tap(hud, F<Transform>(ekran, dugme).gameObject);
	static bool Stanje(object ekran, int k) => F<Transform>(ekran, "btnSelect").GetChild(k).gameObject.activeSelf;
	static void BezGresaka() => Assert.DoesNotContain(Player.Log.Skip(pocetak), l => l.StartsWith("Error") &&
		new[] { "Dress", "Decor", "BojaDugme", "LockedUntil", "NotEnough", "SelectButton", "RoomSetCard" }.Any(l.Contains));

	static void Scena()
	{
		protok = GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
		hud = GameObject.Find("HudKamera").GetComponent<Camera>();
		mesto = 0;
		pocetak = Player.Log.Count;
	}

	// A HUD button: a box collider on its own spot in front of the HUD camera.
	static GameObject Dugme(string ime, Transform roditelj)
	{
		var go = Scene.Obj(ime, roditelj);
		go.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.1f);
		go.transform.position = new Vector3(-2.4f + mesto % 9 * 0.6f, -4.4f + mesto++ / 9 % 15 * 0.6f, 2f);
		return go;
	}

	// The scene's controllers, linked into a new script as the inspector links them.
	static void Veze(MonoBehaviour s)
	{
		foreach (var f in s.GetType().GetFields())
		{
			object v = f.Name == "ControlFlow" ? protok.transform : f.Name == "ControlCoins" ? protok.coinsKontroler.transform
				: f.FieldType == typeof(Camera) ? hud : f.FieldType == typeof(KontrolaProtokaKrozEkrane) ? protok
				: f.FieldType == typeof(KontrolaZvuka) ? protok.kojiZvuk : f.FieldType == typeof(KontrolaAnimacija) ? (object)protok.animacije : null;
			if (v != null) f.SetValue(s, v);
		}
	}

	// A room screen on its HUD slot: a button for each btn* field, the select button with its six
	// states, n category highlights and n new-item badges.
	static MonoBehaviour Ekran(Type tip, int slot, int n)
	{
		GameObject go = protok.hudEkrani.sobe2D[slot];
		var s = (MonoBehaviour)go.AddComponent(tip);
		foreach (var f in tip.GetFields())
			if (f.Name.StartsWith("btn")) f.SetValue(s, Dugme(f.Name == "btnSelect" ? "SelectButtons" : f.Name, go.transform).transform);
		Transform izbor = F<Transform>(s, "btnSelect");
		izbor.gameObject.AddComponent<SelectButtonInterface>();
		Scene.Many("Stanje", 6, izbor);
		Set(s, "activeButtons", Scene.Many("Aktivno", n, go.transform));
		var novo = Scene.Many("Novo", n, go.transform);
		foreach (var b in novo) { Scene.Obj("Znak", b.transform); Scene.Add<TextMesh>("Broj", b.transform); }
		Set(s, "newItemBadges", novo);
		Veze(s);
		Inspektor.Roots.Add(go);
		return s;
	}

	// A decor room's logic with four elements in each category: 0 chosen (named by Items entry 526),
	// 1 colourable for 50 coins, 2 from level 3 for 40, 3 premium.
	static MonoBehaviour Logika(Type tip, string kategorije)
	{
		var logika = (MonoBehaviour)Scene.Obj(tip.Name).AddComponent(tip);
		Type kat = tip.GetNestedType("Category"), el = tip.GetNestedType("Element"), lista = tip.GetNestedType("ElementList");
		string[] tipovi = kategorije.Split(' ');
		var niz = Array.CreateInstance(kat, tipovi.Length);
		for (int c = 0; c < tipovi.Length; c++)
		{
			object k = Activator.CreateInstance(kat), elementi = Activator.CreateInstance(lista);
			Set(k, "categoryType", Enum.Parse(kat.GetNestedType("Type"), tipovi[c]));
			for (int e = 0; e < 4; e++)
			{
				object x = Activator.CreateInstance(el);
				Set(x, "active", e == 0); Set(x, "colorable", e == 1); Set(x, "premium", e == 3);
				Set(x, "unlockAtLvl", e == 2 ? 3 : 1); Set(x, "price", e == 1 ? 50 : e == 2 ? 40 : 0); Set(x, "localizationIndex", e == 0 ? 526 : 0);
				Set(x, "Object1", Scene.Obj("Predmet" + c + e, logika.transform)); Set(x, "mat", new Material());
				Set(x, "materialElements", Activator.CreateInstance(el.GetField("materialElements").FieldType));
				lista.GetMethod("Add").Invoke(elementi, new[] { x });
			}
			Set(k, "elements", elementi);
			niz.SetValue(k, c);
		}
		Set(logika, "catArray", niz);
		Set(F<object>(logika, "palette"), "list", paleta);
		return logika;
	}

	// Room i's decor screen with its palette of swatches. The save marks the level-3 wall as seen (as
	// a save from a higher level leaves it), so browsing reaches it.
	static MonoBehaviour Soba(int i)
	{
		var s = Ekran(Sobe[i].tip, 7 + i, Sobe[i].kategorije.Split(' ').Length);
		var boje = Scene.Add<BojaDugmeMenjanjeBoja>("coloringScript", s.transform);
		foreach (var _ in paleta) { var d = Dugme("Boja", boje.transform); d.AddComponent<SpriteRenderer>(); Scene.Obj("Izabrana", d.transform); }
		Set(s, "coloringScript", boje.transform);
		Set(s, "logicScript", Logika(Sobe[i].tip.GetField("logicScript").FieldType, Sobe[i].kategorije));
		PlayerPrefsX.SetBoolArray(Sobe[i].vidjeno + "5", new[] { true, true, true, false });
		return s;
	}

	[Fact]
	public void DecoratingTheFourRooms()
	{
		// A returning player with 1300 coins saved: the early buy is paid in the first room only.
		string folder = Launch.NewFolder();
		Assert.True(Launch.Start(folder));
		Launch.Quit();
		PlayerPrefs.SetInt("brojKoina", 1300);
		PlayerPrefs.Save();
		Assert.True(Launch.Start(folder));
		Scena();
		GameObject[] d = protok.dijalozi.dijaloziSvi, h = protok.hudEkrani.sobe2D;
		var ekrani = new MonoBehaviour[4];
		RoomSetCard karta = null;
		Player.Build(() =>
		{
			for (int i = 0; i < 4; i++) ekrani[i] = Soba(i);
			// The buy-full-game screen shows a room set: wall 3, floor 5, tablecloth 15.
			karta = Scene.Add<RoomSetCard>("RoomSetCard", protok.fullscreenEkrani.ekraniFullScreen[15].transform);
			karta.item1.redniBroj = 3;
			karta.item2 = new RoomSetCard.Item { tip = RoomSetCard.TipItema.pod, redniBroj = 5 };
			karta.item3 = new RoomSetCard.Item { tip = RoomSetCard.TipItema.stoljnjak, redniBroj = 15 };
			Inspektor.Roots.Add(karta.gameObject);
			var zakljucan = d[4].AddComponent<LockedUntilLevelDijalog>();
			zakljucan.podesavanjeEkran = Scene.Add<PodesavanjeDijaloga2>("podesavanjeEkran", d[4].transform).gameObject;
			zakljucan.decorDnevna = h[7]; zakljucan.decorKuhinja = h[8]; zakljucan.decorKupatilo = h[9]; zakljucan.decorSpavaca = h[10]; zakljucan.decorDressUp = h[6];
			Dugme("UnlockDugme", d[4].transform);
			Veze(zakljucan);
			Veze(d[3].AddComponent<NotEnoughCoinsDijalog>());
			Dugme("xDugmeNotEnough", d[3].transform);
			Inspektor.Roots.Add(d[3]); Inspektor.Roots.Add(d[4]);
			Inspektor.FillScene();
		});
		// Each room's own script loads its decor at Start.
		foreach (var s in ekrani) ((dynamic)F<object>(s, "logicScript")).GetActiveData();

		for (int i = 0; i < 4; i++)
		{
			var (otvori, _, _, _, kupljeno, aktivno, boja) = Sobe[i];
			MonoBehaviour s = ekrani[i];
			Transform boje = F<Transform>(s, "coloringScript");
			var izbor = F<Transform>(s, "btnSelect").GetComponent<SelectButtonInterface>();
			protok.SendMessage(otvori);
			Player.Step();
			Assert.True(s.gameObject.activeSelf && Stanje(s, 0));
			Assert.False(boje.gameObject.activeSelf);
			Assert.Equal("Coloring Book", F<TextMesh>(s, "ElementName").text);

			// The window shows the curtain palette; a swatch colours the window and is saved.
			Tap(s, "btn_Prozor_Dugme");
			Assert.True(boje.gameObject.activeSelf && F<GameObject>(s, "forColoring").activeSelf);
			Assert.Equal(6, Enumerable.Range(0, boje.childCount).Count(k => boje.GetChild(k).gameObject.activeSelf));
			Player.Tap(hud, boje.GetChild(4).gameObject);
			Assert.Equal(paleta[4], F<Material>(F<object>(s, "logicScript"), "ProzorMat").color);
			Assert.Equal(4, PlayerPrefs.GetInt(boja + "3E1"));
			Assert.True(boje.GetChild(4).GetChild(0).gameObject.activeSelf);

			// The next wall costs 50 coins.
			int koini = Konstante.brojKoina;
			Tap(s, "btn_Zid_Dugme");
			Assert.True(Stanje(s, 4));
			Assert.Equal("50", izbor.priceText.text);
			Tap(s, "btnSelect");
			Assert.Equal(koini - 50, Konstante.brojKoina);
			Assert.True(Stanje(s, 0));
			Assert.Equal(1, PlayerPrefs.GetInt(aktivno + "5"));

			// The level-3 wall: the locked dialog sells it early for 2 levels x 500 + 40 coins.
			Tap(s, "btnRight");
			Assert.True(Stanje(s, 1));
			Assert.Equal("lvl 3", izbor.lockedUntilText.text);
			Tap(s, "btnSelect");
			Assert.True(d[4].activeSelf);
			Assert.Equal("1040", F<TextMesh>(s, "SkupljaCenaTxt").text);
			koini = Konstante.brojKoina;
			bool dosta = koini >= 1040;
			Player.Tap(hud, GameObject.Find("UnlockDugme"));
			Assert.Equal(dosta ? koini - 1040 : koini, Konstante.brojKoina);
			Assert.Equal(dosta ? 2 : 1, PlayerPrefs.GetInt(aktivno + "5"));
			Assert.Equal(!dosta, d[3].activeSelf);
			if (!dosta) Player.Tap(hud, GameObject.Find("xDugmeNotEnough"));
			Player.Run(1f);
			Assert.False(d[3].activeSelf || d[4].activeSelf);

			// A premium wall while the game is not bought: the buy-full-game screen, nothing chosen.
			Tap(s, "btnRight");
			Assert.True(Stanje(s, 3));
			Tap(s, "btnSelect");
			Assert.True(protok.fullscreenEkrani.ekraniFullScreen[15].activeSelf);
			Assert.False(s.gameObject.activeSelf || Konstante.fullGame);
			Assert.Equal(dosta ? 2 : 1, PlayerPrefs.GetInt(aktivno + "5"));
			Assert.True(karta.Ikonica1.texture != null && karta.Ikonica1.color == karta.Ikonica2.color && karta.Ikonica3.color == Color.white);
			Assert.NotEqual(Color.white, karta.Ikonica1.color);

			// Back in and out by the exit: the room shows; what was bought is saved.
			protok.SendMessage(otvori);
			Tap(s, "btnExit");
			Assert.True(h[i].activeSelf);
			Assert.Equal(new[] { false, true, dosta, false }, PlayerPrefsX.GetBoolArray(kupljeno + "5", false, 4));
		}
		Assert.Equal(1300 - 4 * 50 - 1040, Konstante.brojKoina);
		BezGresaka();
	}

	[Fact]
	public void ALivingRoomConsoleColourPastTheConsoleCountIsRestored()
	{
		Launch.Returning();
		Scena();
		DecorDnevnaInterfejs s = null;
		Player.Build(() => { s = (DecorDnevnaInterfejs)Soba(0); Inspektor.FillScene(); });
		s.logicScript.GetActiveData();
		protok.UpaliDecorSobuDnevnu();
		// Pictures console 1 is coloured with swatch 5 (more swatches than consoles) but not chosen.
		Tap(s, "btn_KonzolaSlike_Dugme");
		Player.Tap(hud, s.coloringScript.GetChild(5).gameObject);
		Assert.Equal(5, PlayerPrefs.GetInt("colorActiveDnevnaC0E1"));
		Tap(s, "btnExit");
		var konzole = s.logicScript.catArray[0].elements;
		Assert.True(konzole[0].Object1.activeSelf);
		Assert.False(konzole[1].Object1.activeSelf);
		Assert.Equal(paleta[5], konzole[1].mat.color);
		BezGresaka();
	}

	// The wardrobe: hats (1 worn, 2 for 30 coins named by Items entry 526), eyes, glasses, boys'
	// outfits with 0, 2 and 1 parts, funny costumes, girls' outfits, animal costumes (1 premium).
	static DressUpSoba Garderoba()
	{
		var s = (DressUpSoba)Ekran(typeof(DressUpSoba), 6, 7);
		s.Model = GameObject.Find("Model").transform;
		var d = s.logicScript = Scene.Add<DressCharacter>("DressCharacter");
		var tip = new[] { DressCharacter.Category.Type.Hats, DressCharacter.Category.Type.EyeColor, DressCharacter.Category.Type.Glasses,
			DressCharacter.Category.Type.OutFits, DressCharacter.Category.Type.Costumes, DressCharacter.Category.Type.OutFits, DressCharacter.Category.Type.Costumes };
		int[][] delovi = { new[] { 0, 0, 0 }, new[] { 0, 0 }, new[] { 0, 0 }, new[] { 0, 2, 1 }, new[] { 0, 1, 1 }, new[] { 0, 1 }, new[] { 0, 1 } };
		d.catArray = new DressCharacter.Category[7];
		for (int c = 0; c < 7; c++)
		{
			d.catArray[c] = new DressCharacter.Category { categoryType = tip[c], elements = new DressCharacter.ElementList() };
			for (int e = 0; e < delovi[c].Length; e++)
				d.catArray[c].elements.Add(new DressCharacter.Element { unlockAtLvl = 1, active = e == (c == 0 ? 1 : 0), premium = c == 6 && e == 1,
					price = c == 0 && e == 2 ? 30 : 0, localizationIndex = c == 0 && e == 2 ? 526 : 0,
					Object1 = Scene.Obj("Predmet" + c + e, d.transform), partsOfCostumes = Scene.Many("Deo" + c + e + "_", delovi[c][e], d.transform) });
		}
		return s;
	}

	static bool Vidi(DressUpSoba s, int c, int e) => s.logicScript.catArray[c].elements[e].partsOfCostumes.All(p => p.activeSelf);

	[Fact]
	public void DressingUpInOutfitsCostumesAndHats()
	{
		Launch.Returning();
		Scena();
		DressUpSoba s = null;
		Player.Build(() => { s = Garderoba(); Inspektor.FillScene(); });
		protok.UpaliDressUpSobu();
		Player.Step();

		// Boys' outfit 1.
		Tap(s, "btn3_KostimiBoys");
		Tap(s, "btnRight");
		Tap(s, "btnSelect");
		Assert.True(Vidi(s, 3, 1) && Stanje(s, 0));
		Assert.Equal(1, PlayerPrefs.GetInt("characterActive3"));

		// Funny costume 1 replaces the outfit and stays chosen when browsed away from and back to.
		Tap(s, "btn3_KostimiFunny");
		Tap(s, "btnSelect");
		Assert.True(Vidi(s, 4, 1));
		Assert.False(Vidi(s, 3, 1));
		Assert.Equal(0, PlayerPrefs.GetInt("characterActive3"));
		Assert.Equal(1, PlayerPrefs.GetInt("costumeSelected"));
		Tap(s, "btnRight");
		Tap(s, "btnLeft");
		Assert.True(Stanje(s, 0));

		// Girls' outfit 1 replaces the costume.
		Tap(s, "btn3_KostimiGirls");
		Tap(s, "btnRight");
		Tap(s, "btnSelect");
		Assert.True(Vidi(s, 5, 1));
		Assert.False(Vidi(s, 4, 1));
		Assert.Equal(0, PlayerPrefs.GetInt("costumeSelected"));

		// The next hat costs 30 coins; its name comes from the Items table.
		Tap(s, "btn_Kape");
		Tap(s, "btnRight");
		Assert.Equal("Coloring Book", s.ElementName.text);
		Assert.True(Stanje(s, 4));
		Tap(s, "btnSelect");
		Assert.Equal(70, Konstante.brojKoina);
		Assert.Equal(2, PlayerPrefs.GetInt("characterActive0"));
		Assert.True(PlayerPrefs.HasKey("colorActiveCharacterC0E2"));
		Assert.True(s.logicScript.catArray[0].elements[2].Object1.activeSelf);
		Tap(s, "btn_Oci");
		Tap(s, "btn_Naocare");
		Assert.True(s.activeButtons[2].activeSelf);

		// A premium animal costume: the buy-full-game screen; leaving saves what was seen and bought.
		Tap(s, "btn3_KostimiAnimals");
		Assert.True(Stanje(s, 3));
		Tap(s, "btnSelect");
		Assert.True(protok.fullscreenEkrani.ekraniFullScreen[15].activeSelf);
		Assert.False(s.gameObject.activeSelf || Konstante.fullGame);
		Assert.Equal(0, PlayerPrefs.GetInt("characterActive6"));
		Assert.Equal(new[] { false, false, true }, PlayerPrefsX.GetBoolArray("boughtCharacter0", false, 3));
		Assert.True(PlayerPrefsX.GetBoolArray("characterSeen0", false, 3)[2]);

		// Back in: the hat worn shows with its name; the exit goes back to the room.
		protok.UpaliDressUpSobu();
		Player.Step();
		Assert.Equal("Coloring Book", s.ElementName.text);
		Assert.True(Vidi(s, 5, 1));
		Tap(s, "btnExit");
		Assert.True(protok.hudEkrani.sobe2D[0].activeSelf);
		BezGresaka();
	}

	[Fact]
	public void TheTutorialOpensTheBoysOutfitWorn()
	{
		Assert.True(Launch.Start(Launch.NewFolder()));
		Scena();
		DressUpSoba s = null;
		Player.Build(() => { s = Garderoba(); Inspektor.FillScene(); });
		protok.UpaliDressUpSobu();
		Player.Step();
		// Hat 1 is worn and no outfit (0): the tutorial shows outfit 0, not the hat's index.
		Assert.Equal(3, s.logicScript.getCurrentCategoryIndex());
		Assert.Equal(0, s.logicScript.getCurrentElementIndex(3));
		Assert.False(Vidi(s, 3, 1));
		BezGresaka();
	}
}
