using System;
using UnityEngine;
using Xunit;

// Bathroom, bedroom and salon, played with taps and drags in a returning player's
// game, through the rooms, dialogs and games the start builds.
public class CareRoomsTests
{
	static KontrolaProtokaKrozEkrane protok;
	static KontrolaEnergija energije;
	static Camera kamera, hud;

	// A returning player's living room; the tests check the errors of what they open.
	static void Povratak()
	{
		Launch.Returning();
		protok = GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
		energije = GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>();
		kamera = Camera.main;
		hud = GameObject.Find("HudKamera").GetComponent<Camera>();
		Player.Log.Clear();
	}

	static Transform Soba(int i) => protok.ekrani3d.sobe3D[i].transform;
	static Transform Hud(int i) => protok.hudEkrani.sobe2D[i].transform;
	static Transform Dijalog(int i) => protok.dijalozi.dijaloziSvi[i].transform;

	static Vector3 Ekran(Camera c, float x, float y, float z) { Vector3 p = c.WorldToScreenPoint(new Vector3(x, y, z)); return new Vector3(p.x, p.y, 0f); }
	static void Drzi(Vector3 ekran, int frejmova = 1) { Player.Press(ekran); for (int i = 0; i < frejmova; i++) Player.Step(); }
	static void Pusti(Vector3 ekran) { Player.Release(ekran); Player.Step(); }

	// The toilet visit, the bath (soap foam, shower, +7 coins once), brushing the teeth
	// (paste, brush, +10 coins) and the teeth room's decor button.
	[Fact]
	public void BathroomToiletBathAndTeeth()
	{
		Povratak();
		var kupatilo = Hud(2).GetComponent<KupatiloSoba>();
		var kupanje = Hud(12).GetComponent<KupatiloSobaTusiranje>();
		var zubi = Hud(4).GetComponent<PranjeZubaSoba>();

		// The pet needs the toilet, is dirty and has dirty teeth.
		energije.SmanjiEnergijuKupatilo(45);
		energije.SmanjiEnergijuCistoce(25);
		energije.SmanjiEnergijuCistoceZuba(17);
		Assert.True(Konstante.pishkiMuSe);
		protok.UpaliSobuKupatilo();
		Player.Step();
		Player.Tap(kamera, GameObject.Find("Vrata"));
		Player.Run(14f);
		Assert.False(Konstante.pishkiMuSe);
		Assert.True(kupatilo.Muve.activeSelf);   // still dirty: the flies hidden for the visit come back
		Assert.True(energije.VratiEnergijuKupatilo() >= 49);

		// The bath: soap foam on the pet, then the shower rinses it off.
		Player.Tap(kamera, GameObject.Find("SapunCeo"));
		Assert.True(Soba(12).gameObject.activeSelf);
		int koini = Konstante.brojKoina;
		Drzi(Ekran(kamera, 0.3f, 0.1f, 1f));
		for (int i = 0; i < 40; i++) Drzi(Ekran(kamera, i % 2 == 0 ? 0.03f : 0.08f, 0.14f, 1f));
		Pusti(Ekran(kamera, 0.08f, 0.14f, 1f));
		Assert.True(kupanje.drzacPene.childCount > 3);
		Vector3 tus = Ekran(kamera, -0.3f, 0.2f, 1f);
		Drzi(tus, 10);
		foreach (Transform pena in kupanje.drzacPene)
			for (int i = 0; i < 10; i++) pena.gameObject.SendMessage("OnParticleCollision", kupanje.vodaTus);   // the water's particles
		Drzi(tus, 90);
		Pusti(tus);
		Assert.Equal(0, kupanje.drzacPene.childCount);
		Assert.Equal(25, energije.VratiEnergijuCistoce());
		Assert.False(Konstante.prljavJe);
		Assert.Equal(koini + 7, Konstante.brojKoina);
		Drzi(tus, 90);
		Pusti(tus);
		Assert.Equal(koini + 7, Konstante.brojKoina);

		// Back in the bathroom the sink shows the dirty teeth; the sink opens the teeth room.
		Player.Tap(hud, GameObject.Find("CloseDuggme"));
		Assert.True(kupatilo.efekti.efekti[0].activeSelf);
		Player.Tap(kamera, GameObject.Find("PLANE_Lavaboi Ogledala"));
		Assert.True(zubi.isActiveAndEnabled);
		int stroke = 0;
		foreach (Transform s in zubi.HolderSaStrokama) if (s.gameObject.activeSelf) stroke++;
		Assert.Equal(10, stroke);
		Vector3 naPenu = Ekran(kamera, 0.4f, -0.2f, 2.854341f);
		Drzi(Ekran(kamera, -0.4f, -0.15f, 2.82f));
		Drzi(naPenu, 20);
		Pusti(naPenu);
		Drzi(Ekran(kamera, 0.4f, -0.3f, 2.72f));
		const float k = 1f + (3f - 2.87f) / 2.82f;
		for (int i = 0; i < 12; i++) Drzi(Ekran(kamera, (-0.55f + 0.1f * i) / k, 0.25f / k, 2.82f), 4);
		Drzi(Ekran(kamera, 0.4f, 0.25f / k, 2.82f), 40);
		Assert.Equal(koini + 17, Konstante.brojKoina);
		Pusti(Ekran(kamera, 0.4f, 0.25f / k, 2.82f));
		Assert.Equal(25, PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba"));
		Assert.False(Konstante.prljaviZubi);

		// The teeth room's decor button opens the bathroom's decor (room 9).
		Player.Tap(hud, GameObject.Find("DecorDugme"));
		Assert.True(Hud(9).gameObject.activeSelf);
		Assert.True(Soba(2).gameObject.activeSelf);
		Launch.NoErrors();
	}

	// The lamp puts the tired pet to sleep and starts the timer; waking costs one diamond per
	// started 300 s left; without them the shop opens, with them the pet wakes rested.
	[Fact]
	public void BedroomSleepAndWakeWithDiamonds()
	{
		Povratak();
		energije.DodajEnergijuSpavanje(70f - energije.VratiEnergijuSpavaca());
		protok.UpaliSobuSpavacu();
		Player.Step();
		GameObject lampa = GameObject.Find("PLANES_Lampe");
		Player.Tap(kamera, lampa);
		Player.Run(3.5f);
		Assert.True(Konstante.spavaAvatar);
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal(4, Konstante.brojDijamanataZaBudjenje);   // 30 energy x 36 s = 1080 s
		Assert.True(Dijalog(25).gameObject.activeSelf);
		Player.Tap(kamera, lampa);   // taps on the room are locked while the pet sleeps
		Assert.True(Konstante.spavaAvatar);

		int dijamanti = Konstante.brojDijamanata;
		Player.Tap(hud, GameObject.Find("ShopDugme"));
		Assert.True(protok.fullscreenEkrani.ekraniFullScreen[6].activeSelf);
		Assert.False(Dijalog(25).gameObject.activeSelf);
		protok.coinsKontroler.PovecajBrojDijamanata(10);   // bought in the shop
		protok.UpaliSobuSpavacu();
		Player.Step();
		Assert.True(Dijalog(24).gameObject.activeSelf);
		Player.Tap(hud, GameObject.Find("DijamantDugme"));
		Player.Run(3.5f);
		Assert.Equal(dijamanti + 10 - 4, Konstante.brojDijamanata);
		Assert.Equal(100f, energije.VratiEnergijuSpavaca());
		Assert.False(Konstante.spavaAvatar);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.False(Dijalog(24).gameObject.activeSelf);
		Launch.NoErrors();
	}

	// Leaving the bedroom keeps the potions; the ToTired dialog shows their count and leads to the bedroom.
	[Fact]
	public void BedroomExitKeepsPotionsShownByToTiredDialog()
	{
		Povratak();
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 3, 0 });
		protok.UpaliSobuSpavacu();
		Player.Step();
		Player.Tap(hud, GameObject.Find("DnevnaSobaDugme"));
		Assert.Equal(0, Konstante.kojaSoba);
		protok.UpaliToTiredDijalog();
		Player.Step();
		Assert.Equal("3", Dijalog(2).GetComponent<ToTiredDijalog>().brojPotionaText.text);
		Player.Tap(hud, GameObject.Find("PotionDugme"));
		Player.Run(1f);
		Assert.Equal(3, Konstante.kojaSoba);
		Assert.False(Dijalog(2).gameObject.activeSelf);
		Launch.NoErrors();
	}

	static SalonSoba salon;

	// A returning player's game, with the salon's tutorial still to come or already done.
	static void Salon(bool tutorijal)
	{
		Povratak();
		if (!tutorijal) PlayerPrefs.SetString("tutorijalSalon", "sss");
		salon = Hud(5).GetComponent<SalonSoba>();
	}

	static void Tapni(string alat) => Player.Tap(kamera, GameObject.Find(alat));

	// Drags the salon tool or maze tweezers from where they lie to the world point (x, y) at depth z.
	static void Prevuci(Camera c, string alat, float x, float y, float z)
	{
		Transform t = GameObject.Find(alat).transform;
		Vector3 od = c.WorldToScreenPoint(t.position), @do = Ekran(c, x, y, z);
		for (int i = 0; i <= 10; i++) Drzi(Vector3.Lerp(new Vector3(od.x, od.y, 0f), @do, i / 10f));
		Drzi(@do, 5);
		Pusti(@do);
	}

	// The tutorial walks through tweezers, magnifier, paint (bought with coins), soap (+5),
	// shower (+5) and dryer; after it all tools are free: the scissors cut the fur (+7 coins).
	[Fact]
	public void SalonGroomingTutorialAndCoins()
	{
		Salon(true);
		int koini = Konstante.brojKoina;
		protok.SalonSoba();
		Player.Step();
		Assert.True(salon.rukaPinceta.activeSelf);
		Tapni("PincetaKol");
		Tapni("LupaKol");
		Tapni("CetkicaKol");
		Assert.True(Dijalog(29).gameObject.activeSelf);
		Player.Tap(hud, GameObject.Find("DugmeFarba3"));
		Assert.False(Dijalog(29).gameObject.activeSelf);
		Assert.Equal(koini - 30, Konstante.brojKoina);
		Tapni("CetkicaKol");
		Assert.Equal(3, PlayerPrefs.GetInt("glavnatekstura"));
		Tapni("SapunCeo");
		Tapni("TUSSS");
		Tapni("FenKol");
		Assert.Equal(koini - 20, Konstante.brojKoina);
		Assert.True(PlayerPrefs.HasKey("tutorijalSalon"));

		// After the tutorial no hint comes back and no tool is locked.
		Tapni("PincetaKol");
		Assert.False(salon.rukaLupa.activeSelf);
		Vector3 a = Ekran(kamera, 0f, 0f, 1.5f), b = a + new Vector3(10f, 0f, 0f);
		Drzi(Ekran(kamera, salon.MakazeTransform.position.x, salon.MakazeTransform.position.y, salon.MakazeTransform.position.z));
		for (int i = 0; i < 220; i++) Drzi(i % 2 == 0 ? a : b);
		Pusti(a);
		Assert.Equal(koini - 13, Konstante.brojKoina);

		Player.Tap(hud, GameObject.Find("CloseDugme"));
		Assert.Equal(0, Konstante.kojaSoba);
		Assert.False(Konstante.aktivanModZaSalon);
		Launch.NoErrors();
	}

	// Paint the player cannot pay for opens the coin shop; paint bought and left unused is still
	// the one sprayed on the next visit.
	[Fact]
	public void SalonBoughtPaintWaitsForTheNextVisit()
	{
		Salon(false);
		Dijalog(29).GetComponent<KupovinaFarbeDijalog>().cene[4] = 1000;
		int koini = Konstante.brojKoina;
		protok.SalonSoba();
		Player.Step();
		Tapni("CetkicaKol");
		Player.Tap(hud, GameObject.Find("DugmeFarba4"));
		Assert.Equal(koini, Konstante.brojKoina);
		Assert.True(protok.fullscreenEkrani.ekraniFullScreen[22].activeSelf);
		protok.SalonSoba();
		Player.Step();
		Tapni("CetkicaKol");
		Player.Tap(hud, GameObject.Find("DugmeFarba5"));
		Assert.Equal(koini - 50, Konstante.brojKoina);
		Player.Tap(hud, GameObject.Find("DnevnaSobaDugme"));
		protok.SalonSoba();
		Player.Step();
		Tapni("CetkicaKol");
		Assert.Equal(5, PlayerPrefs.GetInt("glavnatekstura"));
		Launch.NoErrors();
	}

	// The magnifier opens the ticks game and the tweezers the maze; each pays 15 coins.
	[Fact]
	public void SalonTicksAndMazeGames()
	{
		Salon(false);
		int koini = Konstante.brojKoina;
		protok.SalonSoba();
		Player.Step();
		Prevuci(kamera, "LupaKol", 0.375f, -0.775f, 0.9018039f);
		Assert.True(Dijalog(21).gameObject.activeSelf);
		var krpelji = Dijalog(21).GetComponent<KrpeljiEkran>().kontrolaKrpelja;
		for (int i = 0; i < 300 && Konstante.brojKoina == koini; i++)
		{
			Transform krpelj = Array.Find(krpelji.krpelji, k => k.gameObject.activeSelf && k.GetComponent<BoxCollider>().enabled);
			if (krpelj != null) Player.Tap(hud, krpelj.gameObject); else Player.Step();
		}
		Assert.Equal(koini + 15, Konstante.brojKoina);
		Assert.Equal(50, energije.VratiEnergijuBuve());

		protok.UgasiSveDijaloge();
		protok.SalonSoba();
		Player.Step();
		Prevuci(kamera, "PincetaKol", 0.45f, -0.3f, 0.9116f);
		Assert.True(Dijalog(22).gameObject.activeSelf);
		Player.Run(0.2f);
		Transform pinceta = GameObject.Find("PincetaKol").transform;
		Drzi(Ekran(hud, pinceta.position.x, pinceta.position.y, 3.5f));
		const float x = Scene.HudX;
		for (int i = 0; i <= 10; i++) Drzi(Ekran(hud, x + 0.5f - 0.1f * i, -1f + 0.15f * i, 3.5f));
		for (int i = 0; i <= 10; i++) Drzi(Ekran(hud, x - 0.5f - 0.1f * i, 0.5f, 3.5f));
		Pusti(Ekran(hud, x - 1.5f, 0.5f, 3.5f));
		Assert.Equal(koini + 30, Konstante.brojKoina);
		Assert.Equal(50, energije.VratiEnergijuKrpelja());
		Launch.NoErrors();
	}
}
