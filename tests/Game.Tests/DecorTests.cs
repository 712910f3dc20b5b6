using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Dress-up and decorating the four rooms.
public class DecorTests
{
	static KontrolaProtokaKrozEkrane protok;
	static Camera hud;
	static int pocetak;

	// Each room: how it opens, its interface and its saved keys.
	static readonly (string otvori, Type tip, string vidjeno, string kupljeno, string aktivno, string boja)[] Sobe = {
		("UpaliDecorSobuDnevnu", typeof(DecorDnevnaInterfejs), "DnevnaSeen", "boughtDnevna", "dnevnaActive", "colorActiveDnevnaC"),
		("UpaliDecorSobuKuhinju", typeof(DecorKuhinjaInterfejs), "KuhinjaSeen", "boughtKuhinja", "kuhinjaActive", "colorActiveKuhinjaC"),
		("UpaliDecorSobuKupatilo", typeof(DecorKupatiloInterfejs), "BathroomSeen", "boughtBathroom", "bathActive", "colorActiveBathC"),
		("UpaliDecorSobuSpavacu", typeof(DecorSpavacaInterfejs), "SpavacaSeen", "boughtSpavaca", "spavacaActive", "colorActiveSpavacaC"),
	};

	static T F<T>(object o, string polje) => (T)o.GetType().GetField(polje).GetValue(o);
	static void Tap(object ekran, string dugme) => Player.Tap(hud, F<Transform>(ekran, dugme).gameObject);
	static bool Stanje(object ekran, int k) => F<Transform>(ekran, "btnSelect").GetChild(k).gameObject.activeSelf;

	static void Scena()
	{
		protok = GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
		hud = GameObject.Find("HudKamera").GetComponent<Camera>();
		pocetak = Player.Log.Count;
	}

	// Room i's decor screen (HUD 7 + i).
	static MonoBehaviour Soba(int i) => (MonoBehaviour)protok.hudEkrani.sobe2D[7 + i].GetComponent(Sobe[i].tip);

	[Fact]
	public void DecoratingTheFourRooms()
	{
		// A returning player with 1300 coins saved: the early buy is paid in the first room only. The save
		// marks each room's level-3 wall as seen (as a save from a higher level leaves it), so browsing reaches it.
		string folder = Launch.NewFolder();
		Assert.True(Launch.Start(folder));
		Launch.Quit();
		PlayerPrefs.SetInt("brojKoina", 1300);
		foreach (var soba in Sobe) PlayerPrefsX.SetBoolArray(soba.vidjeno + "5", new[] { true, true, true, false });
		PlayerPrefs.Save();
		Assert.True(Launch.Start(folder));
		Scena();
		GameObject[] d = protok.dijalozi.dijaloziSvi, h = protok.hudEkrani.sobe2D;
		// The living room's decor loads at the start; the other rooms' own scripts load theirs when a room first opens.
		for (int i = 1; i < 4; i++) ((dynamic)F<object>(Soba(i), "logicScript")).GetActiveData();

		for (int i = 0; i < 4; i++)
		{
			var (otvori, _, _, kupljeno, aktivno, boja) = Sobe[i];
			MonoBehaviour s = Soba(i);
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
			Assert.Equal(Scene.Paleta[4], F<Material>(F<object>(s, "logicScript"), "ProzorMat").color);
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
			var karta = GameObject.Find("RoomSetCard").GetComponent<RoomSetCard>();
			Assert.True(karta.Ikonica1.texture != null && karta.Ikonica1.color == karta.Ikonica2.color && karta.Ikonica3.color == Color.white);
			Assert.NotEqual(Color.white, karta.Ikonica1.color);

			// Back in and out by the exit: the room shows; what was bought is saved.
			protok.SendMessage(otvori);
			Tap(s, "btnExit");
			Assert.True(h[i].activeSelf);
			Assert.Equal(new[] { false, true, dosta, false }, PlayerPrefsX.GetBoolArray(kupljeno + "5", false, 4));
		}
		Assert.Equal(1300 - 4 * 50 - 1040, Konstante.brojKoina);
		Launch.NoErrors(pocetak);
	}

	[Fact]
	public void ALivingRoomConsoleColourPastTheConsoleCountIsRestored()
	{
		Launch.Returning();
		Scena();
		var s = (DecorDnevnaInterfejs)Soba(0);
		Player.Tap(hud, GameObject.Find("DecorDugme"));
		// Pictures console 1 is coloured with swatch 5 (more swatches than consoles) but not chosen.
		Tap(s, "btn_KonzolaSlike_Dugme");
		Player.Tap(hud, s.coloringScript.GetChild(5).gameObject);
		Assert.Equal(5, PlayerPrefs.GetInt("colorActiveDnevnaC0E1"));
		Tap(s, "btnExit");
		var konzole = s.logicScript.catArray[0].elements;
		Assert.True(konzole[0].Object1.activeSelf);
		Assert.False(konzole[1].Object1.activeSelf);
		Assert.Equal(Scene.Paleta[5], konzole[1].mat.color);
		Launch.NoErrors(pocetak);
	}

	static bool Vidi(DressUpSoba s, int c, int e) => s.logicScript.catArray[c].elements[e].partsOfCostumes.All(p => p.activeSelf);

	[Fact]
	public void DressingUpInOutfitsCostumesAndHats()
	{
		string folder = Launch.Returning();
		Scena();
		var s = protok.hudEkrani.sobe2D[6].GetComponent<DressUpSoba>();
		Player.Tap(hud, GameObject.Find("DressUpDugme"));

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

		// Hat 2 costs 30 coins; its name comes from the Items table.
		Tap(s, "btn_Kape");
		Tap(s, "btnRight");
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
		Launch.NoErrors(pocetak);

		// Funny costume 1 worn reopens as the costume view, named and selected, on its own button. A save
		// that wears animal costume 1 (bought in the full game) reopens on the animal costumes, whose arrows
		// browse them; funny costume 1 chosen over it takes it off. Relaunched with that worn, glasses chosen
		// show no hat. The hats then open on a hat and the arrow goes on to the next.
		Player.Tap(hud, GameObject.Find("DressUpDugme"));
		Tap(s, "btn3_KostimiFunny");
		Tap(s, "btnSelect");
		Tap(s, "btnExit");
		Player.Tap(hud, GameObject.Find("DressUpDugme"));
		Assert.Equal(4, s.logicScript.getCurrentCategoryIndex());
		Assert.Equal(1, s.logicScript.getCurrentElementIndex(4));
		Assert.True(Stanje(s, 0) && Vidi(s, 4, 1) && s.activeButtons[4].activeSelf);
		Assert.Equal(s.logicScript.GetElementName(4, 1), s.ElementName.text);
		Launch.Quit();
		PlayerPrefsX.SetBoolArray("boughtCharacter6", new[] { false, true });
		PlayerPrefs.SetInt("categoryCostume", 6);
		PlayerPrefs.SetInt("characterActive6", 1);
		PlayerPrefs.SetInt("characterActive4", 0);
		PlayerPrefs.Save();
		Assert.True(Launch.Start(folder));
		Scena();
		s = protok.hudEkrani.sobe2D[6].GetComponent<DressUpSoba>();
		Player.Tap(hud, GameObject.Find("DressUpDugme"));
		Assert.True(Vidi(s, 6, 1) && s.activeButtons[6].activeSelf);
		Tap(s, "btnRight");
		Assert.Equal(6, s.logicScript.getCurrentCategoryIndex());
		Tap(s, "btn3_KostimiFunny");
		Tap(s, "btnSelect");
		Assert.True(Vidi(s, 4, 1));
		Assert.Equal(0, PlayerPrefs.GetInt("characterActive6"));
		Assert.False(s.logicScript.catArray[6].elements[1].active);
		Tap(s, "btnExit");
		Launch.Quit();
		Assert.True(Launch.Start(folder));
		Scena();
		s = protok.hudEkrani.sobe2D[6].GetComponent<DressUpSoba>();
		Player.Tap(hud, GameObject.Find("DressUpDugme"));
		Tap(s, "btn_Naocare");
		Tap(s, "btnRight");
		Tap(s, "btnSelect");
		Assert.True(s.logicScript.catArray[2].elements[1].Object1.activeSelf);
		Assert.False(s.logicScript.catArray[0].elements[1].Object1.activeSelf);
		Tap(s, "btn_Kape");
		Assert.Equal(0, s.logicScript.getCurrentCategoryIndex());
		Tap(s, "btnRight");
		Assert.Equal(1, s.logicScript.getCurrentElementIndex(0));
		Assert.True(s.logicScript.catArray[0].elements[1].Object1.activeSelf);
		Launch.NoErrors(pocetak);
	}

	[Fact]
	public void TheTutorialOpensTheBoysOutfitWorn()
	{
		// A save wears hat 1 and no outfit (0): the tutorial shows outfit 0, not the hat's index.
		string folder = Launch.NewFolder();
		Player.Reset(folder);
		PlayerPrefs.SetInt("characterActive0", 1);
		PlayerPrefs.Save();
		Assert.True(Launch.Start(folder));
		Scena();
		var s = protok.hudEkrani.sobe2D[6].GetComponent<DressUpSoba>();
		protok.UpaliDressUpSobu();
		Player.Step();
		Assert.Equal(3, s.logicScript.getCurrentCategoryIndex());
		Assert.Equal(0, s.logicScript.getCurrentElementIndex(3));
		Assert.False(Vidi(s, 3, 1));
		Launch.NoErrors(pocetak);
	}
}
