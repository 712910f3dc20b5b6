using System;
using UnityEngine;
using Xunit;

// Jobs 5, 6 and 7: bathroom, bedroom and salon. Each test builds the room's scene objects (what the
// Unity scene holds) in a returning player's game and plays it with taps and drags.
public class CareRoomsTests
{
	static KontrolaProtokaKrozEkrane protok;
	static KontrolaEnergija energije;
	static Camera kamera, hud;

	// A returning player's game, with the HUD camera looking at x = 100, away from the rooms' 3D objects.
	static void Otvori()
	{
		Launch.Returning();
		protok = GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
		energije = GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>();
		kamera = Camera.main;
		hud = GameObject.Find("HudKamera").GetComponent<Camera>();
		hud.transform.position = new Vector3(100f, 0f, 0f);
		foreach (var zvuk in GameObject.Find("KontrolaZvuka").GetComponent<KontrolaZvuka>().sviZvuci)
			if (zvuk.clip.clip == null) zvuk.clip.clip = new AudioClip();   // the scene's sounds hold clips
		var ach = GameObject.Find("AchCounter").GetComponent<AchCounter>();   // and scene 0 its mission list
		ach.spisakZadataka ??= new AchCounter.ZadaciFinalno();
		while (ach.spisakZadataka.Length < 100) ach.spisakZadataka.Add(new AchCounter.Zadaci());
		Player.Log.Clear();   // the tests check the errors of their own rooms only
	}

	// Builds objects like a scene load; the inspector links their fields to the game's controllers.
	static void Izgradi(Action gradi)
	{
		Player.Build(() =>
		{
			gradi();
			foreach (string ime in new[] { "KontrolaProtokaKrozEkrane", "CoinsKontroler", "Main Camera", "HudKamera" })
				Inspektor.Roots.Add(GameObject.Find(ime));
			Inspektor.FillScene();
		});
	}

	static Transform Soba(int i) => protok.ekrani3d.sobe3D[i].transform;
	static Transform Hud(int i) => protok.hudEkrani.sobe2D[i].transform;
	static Transform Dijalog(int i) => protok.dijalozi.dijaloziSvi[i].transform;

	// A room's script sits on its HUD panel and a dialog's on the dialog, as in the scene; added where the scene has none.
	static T Na<T>(Transform t) where T : Component => t.GetComponent<T>() ?? t.gameObject.AddComponent<T>();

	// The pet model the rooms share; its first child plays the walk clips.
	static Transform Model()
	{
		Transform model = Hud(0).GetComponent<DnevnaSoba>().Model;
		Na<Animation>(model.GetChild(0));
		return model;
	}

	static GameObject Kol(string ime, Transform roditelj, float x, float y, float z, float v = 0.2f)
	{
		var go = Scene.Obj(ime, roditelj);
		go.transform.position = new Vector3(x, y, z);
		go.AddComponent<BoxCollider>().size = new Vector3(v, v, v);
		return go;
	}

	// An object with a chain of children, each with an Animation (options button, hint hand, tick).
	static Transform Grana(string ime, Transform roditelj, int dubina)
	{
		Transform vrh = Scene.Obj(ime, roditelj).transform, t = vrh;
		for (int i = 0; i < dubina; i++) { t = Scene.Obj(ime + i, t).transform; t.gameObject.AddComponent<Animation>(); }
		return vrh;
	}

	// Scene data of a decor or dress-up controller: n categories of one active element each.
	static void Katalog(MonoBehaviour d, int n)
	{
		var polje = d.GetType().GetField("catArray");
		if ((polje.GetValue(d) as Array)?.Length > 0) return;
		Type katT = polje.FieldType.GetElementType(), listaT = katT.GetField("elements").FieldType;
		Type elT = listaT.BaseType.GetGenericArguments()[0];
		var niz = Array.CreateInstance(katT, n);
		for (int i = 0; i < n; i++)
		{
			object kat = Activator.CreateInstance(katT), lista = Activator.CreateInstance(listaT), el = Activator.CreateInstance(elT);
			elT.GetField("active").SetValue(el, true);
			elT.GetField("Object1").SetValue(el, Scene.Obj("Element" + i, d.transform));
			elT.GetField("partsOfCostumes")?.SetValue(el, new GameObject[0]);
			listaT.GetMethod("Add").Invoke(lista, new[] { el });
			katT.GetField("elements").SetValue(kat, lista);
			niz.SetValue(kat, i);
		}
		polje.SetValue(d, niz);
	}

	static Vector3 Ekran(Camera c, float x, float y, float z) { Vector3 p = c.WorldToScreenPoint(new Vector3(x, y, z)); return new Vector3(p.x, p.y, 0f); }
	static void Drzi(Vector3 ekran, int frejmova = 1) { Player.Press(ekran); for (int i = 0; i < frejmova; i++) Player.Step(); }
	static void Pusti(Vector3 ekran) { Player.Release(ekran); Player.Step(); }
	static void NemaGresaka() => Assert.Equal("", string.Join("\n", Player.Log.FindAll(l => l.StartsWith("Error"))));

	// Job 5: the toilet visit, the bath (soap foam, shower, +7 coins once), brushing the teeth
	// (paste, brush, +10 coins) and the teeth room's decor button.
	[Fact]
	public void BathroomToiletBathAndTeeth()
	{
		Otvori();
		for (int i = 0; i < 3; i++)
		{
			var pena = new GameObject("PenaMiljan" + i);
			Player.Prefabs["Pene/PenaMiljan" + i] = pena;
			pena.AddComponent<proveraKolizijePena>();
			pena.AddComponent<Animation>();
			new GameObject("Mehur").transform.parent = pena.transform;
		}
		Player.Prefabs["Pene/PenaPasta"] = new GameObject("PenaPasta");
		KupatiloSoba kupatilo = null;
		KupatiloSobaTusiranje kupanje = null;
		PranjeZubaSoba zubi = null;
		Izgradi(() =>
		{
			Transform model = Model(), soba = Soba(2);
			kupatilo = Na<KupatiloSoba>(Hud(2));
			kupatilo.Model = model;
			kupatilo.pozProzora = Scene.Many("Prozor", 2, soba);
			kupatilo.OptionsDugme = Grana("OptionsDugme", Hud(2), 2).gameObject;
			kupatilo.OptionsDugme2 = Grana("OptionsDugme2", Hud(2), 2).gameObject;
			kupatilo.efekti = Scene.Add<EfektiLavaboi>("efekti", soba);
			kupatilo.efekti.efekti = Scene.Many("Efekat", 2, kupatilo.efekti.transform);
			Kol("Vrata", soba, -0.6f, 0.3f, 3f);
			Kol("SapunCeo", soba, 0f, 0.3f, 3f);
			Kol("PLANE_Lavaboi Ogledala", soba, 0.6f, 0.3f, 3f);

			soba = Soba(12);
			kupanje = Na<KupatiloSobaTusiranje>(Hud(12));
			kupanje.Model = model;
			kupanje.pozProzora = Scene.Many("Prozor", 2, soba);
			kupanje.rukaTutorija = Grana("rukaTutorija", soba, 1).gameObject;
			kupanje.SapunCeoTransform = Kol("SapunCeo", soba, 0.3f, 0.1f, 1f, 0.05f).transform;
			kupanje.TusCeoTransform = Kol("TUSSS", soba, -0.3f, 0.2f, 1f, 0.05f).transform;
			Kol("CloseDuggme", Hud(12), 100f, 0f, 5f);

			soba = Soba(4);
			zubi = Na<PranjeZubaSoba>(Hud(4));
			Transform cetkica = Scene.Obj("Cetkica", soba).transform, pasta = Scene.Obj("Pasta", soba).transform;
			cetkica.position = new Vector3(0.4f, -0.3f, 2.82f);
			pasta.position = new Vector3(-0.4f, -0.3f, 2.82f);
			zubi.CetkicaTransform = cetkica;
			Kol("PenaIzPasteKol", cetkica, 0.4f, -0.3f, 2.82f, 0.04f);
			zubi.PenaIzPasteTransform = Scene.Obj("PenaIzPaste", cetkica).transform;
			zubi.PenaIzPasteTransform.localPosition = Vector3.zero;
			Kol("CetkicaKol", cetkica, 0.4f, -0.3f, 2.72f, 0.06f);
			zubi.CentarCetkicaTransform = Scene.Obj("CentarCetkica", cetkica).transform;
			zubi.CentarCetkicaTransform.localPosition = new Vector3(0f, 0f, 0.05f);
			zubi.PastaTransform = pasta;
			zubi.CentarPasteTransform = Scene.Obj("CentarPaste", pasta).transform;
			zubi.CentarPasteTransform.localPosition = Vector3.zero;
			Kol("PastaKol", pasta, -0.4f, -0.15f, 2.82f, 0.06f);
			zubi.PastaTuba = Scene.Many("PastaTuba", 2, pasta);
			zubi.rukaTutorija = Grana("rukaTutorija", soba, 1).gameObject;
			var strokeNaZubima = Scene.Add<PodesiStrokuNaZubima>("HolderSaStrokama", soba);
			strokeNaZubima.komadiciHrane = new GameObject[12];
			for (int i = 0; i < 12; i++)
			{
				var stroka = Kol((i % 2 == 0 ? "Crveni" : "Plavi") + i, strokeNaZubima.transform, -0.55f + 0.1f * i, 0.3f, 3f, 0.08f);
				stroka.AddComponent<UgasiStrokeNaZubima>();
				stroka.AddComponent<Animation>();
				stroka.SetActive(false);
				strokeNaZubima.komadiciHrane[i] = stroka;
			}
			zubi.HolderSaStrokama = strokeNaZubima.transform;
			Scene.Add<PodesiGlavniMaterijal>("PodesiGlavniMaterijal", soba).podesiKomadiceHrane = strokeNaZubima;
			Kol("DecorDugme", Hud(4), 100f, 0f, 5f);
		});
		Katalog(kupatilo.logicKupatilo, 6);
		Katalog(kupanje.logicScript, 7);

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
		for (int i = 0; i < 12; i++) Drzi(Ekran(kamera, (-0.55f + 0.1f * i) / k, 0.3f / k, 2.82f), 4);
		Drzi(Ekran(kamera, 0.4f, 0.3f / k, 2.82f), 40);
		Assert.Equal(koini + 17, Konstante.brojKoina);
		Pusti(Ekran(kamera, 0.4f, 0.3f / k, 2.82f));
		Assert.Equal(25, PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba"));
		Assert.False(Konstante.prljaviZubi);

		// The teeth room's decor button opens the bathroom's decor (room 9).
		Player.Tap(hud, GameObject.Find("DecorDugme"));
		Assert.True(Hud(9).gameObject.activeSelf);
		Assert.True(Soba(2).gameObject.activeSelf);
		NemaGresaka();
	}

	// The bedroom's lamp, the sleep-timer dialogs (24 with diamonds, 25 without) and the ToTired dialog.
	static SpavacaSoba Spavaca()
	{
		var spavaca = Hud(3).GetComponent<SpavacaSoba>();
		Izgradi(() =>
		{
			Kol("PLANES_Lampe", Soba(3), 0f, 0.3f, 3f);
			var normal = Na<SleepTajmerNormal>(Dijalog(24));
			normal.kontrolaTajmera = spavaca.kontrolaTajmeraSpavanje;
			normal.pravoVremeDoKraja = spavaca.kontrolaTajmeraSpavanje.tajmer.gameObject;
			Kol("DijamantDugme", Dijalog(24), 100f, 0f, 5f);
			Na<SleepTajmerBezDijamanata>(Dijalog(25));
			Kol("ShopDugme", Dijalog(25), 100f, 0f, 5f);
			Na<ToTiredDijalog>(Dijalog(2)).miniGamesEkran = Na<MiniGamesEkran>(protok.fullscreenEkrani.ekraniFullScreen[4].transform);
			Kol("PotionDugme", Dijalog(2), 100f, 0f, 5f);
			Kol("DnevnaSobaDugme", Hud(3), 101f, 0f, 5f);
		});
		spavaca.kontrolaTajmeraSpavanje.sleepDijalogImasDijamante = Dijalog(24).gameObject;
		Katalog(spavaca.logicSpavaca, 9);
		return spavaca;
	}

	// Job 6: the lamp puts the tired pet to sleep and starts the timer; waking costs one diamond per
	// started 300 s left; without them the shop opens, with them the pet wakes rested.
	[Fact]
	public void BedroomSleepAndWakeWithDiamonds()
	{
		Otvori();
		Spavaca();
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
		NemaGresaka();
	}

	// Leaving the bedroom keeps the potions; the ToTired dialog shows their count and leads to the bedroom.
	[Fact]
	public void BedroomExitKeepsPotionsShownByToTiredDialog()
	{
		Otvori();
		Spavaca();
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
		NemaGresaka();
	}

	static SalonSoba salon;
	static KontrolaKrpelja krpelji;

	// The salon: its tools (3D, each at the depth the script drags it in), the paint dialog (29),
	// the ticks game (21) and the tweezers maze (22).
	static void Salon()
	{
		Izgradi(() =>
		{
			Transform soba = Soba(5);
			salon = Na<SalonSoba>(Hud(5));
			salon.PozSkalaModela = Model().GetChild(0).GetChild(0).GetChild(0);
			salon.avatarMat = energije.avatarMat;
			salon.OptionsDugme = Grana("OptionsDugme", Hud(5), 2).gameObject;
			salon.OptionsDugme2 = Grana("OptionsDugme2", Hud(5), 2).gameObject;
			salon.dugmiciZaGasenje = Scene.Many("Gasenje", 1, Hud(5));
			salon.bojeSpreja = new Color32[13];
			salon.efekatKosa = Scene.Add<ParticleSystemRenderer>("efekatKosa", soba).gameObject;
			salon.efekatSprej = Scene.Add<ParticleSystem>("efekatSprej", soba).gameObject;
			string[] alati = { "CetkicaKol", "MakazeKol", "SapunCeo", "TUSSS", "FenKol", "LupaKol", "PincetaKol" };
			float[] dubine = { 0.7160791f, 0.7791566f, 0.7180085f, 0.9566826f, 0.6870453f, 0.9018039f, 0.9116f };
			var t = new Transform[7];
			for (int i = 0; i < 7; i++) t[i] = Kol(alati[i], soba, (-0.25f + 0.08f * i) * dubine[i], -0.35f * dubine[i], dubine[i], 0.03f).transform;
			salon.CetkicaFarbaTransform = t[0];
			salon.MakazeTransform = t[1];
			Scene.Obj("Makaze", t[1]).AddComponent<Animator>();
			salon.CentarMakazeTransform = Scene.Obj("CentarMakaze", t[1]).transform;
			salon.SapunTransform = t[2];
			salon.TusTransform = t[3];
			Scene.Obj("Tus", t[3]);
			salon.FenTransform = t[4];
			salon.LupaTransform = t[5];
			salon.PincetaTransform = t[6];
			Kol("StomakKol", soba, 0f, 0f, 1.5f, 0.6f);
			Kol("CloseDugme", Hud(5), 100f, -1f, 5f);
			Kol("DnevnaSobaDugme", Hud(5), 101f, -1f, 5f);

			var farbe = Na<KupovinaFarbeDijalog>(Dijalog(29));
			farbe.cene = new[] { 5, 10, 20, 30, 1000, 50 };
			farbe.ceneTXT = new TextMesh[12];
			for (int i = 0; i < 12; i++) farbe.ceneTXT[i] = Scene.Add<TextMesh>("Cena" + i, Dijalog(29));
			farbe.clips = new[] { new AnimationClip() };
			farbe.podesavanjeEkran = Scene.Add<PodesavanjeDijaloga2>("podesavanjeEkran", Dijalog(29)).gameObject;
			for (int i = 3; i < 6; i++) Kol("DugmeFarba" + i, Dijalog(29), 99f + i * 0.3f, 1f, 5f);

			krpelji = Scene.Add<KontrolaKrpelja>("Krpelji", Dijalog(21));
			Na<KrpeljiEkran>(Dijalog(21)).krpelji = krpelji.transform;
			krpelji.krpelji = new Transform[24];
			for (int i = 0; i < 24; i++)
			{
				if (i % 6 == 0) Scene.Obj("Grupa" + i / 6, krpelji.transform);
				Transform krpelj = Grana("Krpelj" + i, krpelji.transform.GetChild(i / 6), 2);
				krpelj.position = new Vector3(98.8f + 0.4f * (i % 6), -1.5f + i / 6, 5f);
				krpelj.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
				krpelj.gameObject.AddComponent<Krpelj>();
				krpelj.gameObject.SetActive(false);
				krpelji.krpelji[i] = krpelj;
			}

			Transform lav = Dijalog(22);
			var lavirint = Na<LavirintEkran>(lav);
			lavirint.PincetaTransform = Kol("PincetaKol", lav, 100.5f, -1f, 3.5f, 0.3f).transform;
			lavirint.CentarPinceteTransform = Scene.Obj("CentarPincete", lavirint.PincetaTransform).transform;
			lavirint.CentarPinceteTransform.localPosition = new Vector3(0f, 0.5f, -1f);
			lavirint.KrpeljTransform = Kol("KrpeljLavirint", lav, 99.5f, 1f, 3.5f, 0.3f).transform;
			lavirint.rigidBody = lavirint.KrpeljTransform.gameObject.AddComponent<Rigidbody>();
			lavirint.rigidBody.useGravity = false;
			lavirint.PomKrpeljTransform = Scene.Add<KrpeljLavirint>("PomKrpelj", lav).transform;
			lavirint.lavirinti = Scene.Many("Lavirint", 1, lav);
			lavirint.pozKrp = new[] { new Vector3(99.5f, 1f, 3.5f) };
			Kol("Kraj", lav, 98.5f, 1f, 3.5f, 0.3f).AddComponent<ProveriKrajLavirinta>().GetComponent<BoxCollider>().isTrigger = true;
		});
		Katalog(salon.logicScript, 7);
		protok.animacije.niz_animacija[62].blokirajKlik = false;   // the tweezers' loop leaves the maze it opens tappable
		protok.rewardObjekti ??= Scene.Many("Nagrada", 2, protok.transform);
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

	// Job 7: the tutorial walks through tweezers, magnifier, paint (bought with coins), soap (+5),
	// shower (+5) and dryer; after it all tools are free: the scissors cut the fur (+7 coins).
	[Fact]
	public void SalonGroomingTutorialAndCoins()
	{
		Otvori();
		Salon();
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
		NemaGresaka();
	}

	// Paint the player cannot pay for opens the coin shop; paint bought and left unused is still
	// the one sprayed on the next visit.
	[Fact]
	public void SalonBoughtPaintWaitsForTheNextVisit()
	{
		Otvori();
		PlayerPrefs.SetString("tutorijalSalon", "sss");
		Salon();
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
		NemaGresaka();
	}

	// The magnifier opens the ticks game and the tweezers the maze; each pays 15 coins.
	[Fact]
	public void SalonTicksAndMazeGames()
	{
		Otvori();
		PlayerPrefs.SetString("tutorijalSalon", "sss");
		Salon();
		int koini = Konstante.brojKoina;
		protok.SalonSoba();
		Player.Step();
		Prevuci(kamera, "LupaKol", 0.375f, -0.775f, 0.9018039f);
		Assert.True(Dijalog(21).gameObject.activeSelf);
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
		for (int i = 0; i <= 10; i++) Drzi(Ekran(hud, 100.5f - 0.1f * i, -1f + 0.15f * i, 3.5f));
		for (int i = 0; i <= 10; i++) Drzi(Ekran(hud, 99.5f - 0.1f * i, 0.5f, 3.5f));
		Pusti(Ekran(hud, 98.5f, 0.5f, 3.5f));
		Assert.Equal(koini + 30, Konstante.brojKoina);
		Assert.Equal(50, energije.VratiEnergijuKrpelja());
		NemaGresaka();
	}
}
