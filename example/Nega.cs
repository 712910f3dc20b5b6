// The host's part of scene 2 for the bathroom (2), teeth (4), salon (5) and bath (12) rooms, the bedroom's dialogs, the salon's games.
using UnityEngine;

public static partial class Scene
{
	/// <summary>The soap's three foam bubbles (each pops after ten drops of the shower) and the toothpaste foam.</summary>
	static void RegistrujNegu()
	{
		for (int i = 0; i < 3; i++)
		{
			var pena = Prefab("Pene/PenaMiljan" + i, "PenaMiljan" + i);
			pena.AddComponent<proveraKolizijePena>();
			pena.AddComponent<Animation>();
			Obj("Mehur", pena.transform);
		}
		Prefab("Pene/PenaPasta", "PenaPasta");
	}

	/// <summary>
	/// Builds the care rooms in a fixed order: the shared pet material is made first, so the bath,
	/// teeth and salon scripts all receive the same Material instance, and a colour set in one room
	/// shows in the others.
	/// </summary>
	static void Nega(KontrolaProtokaKrozEkrane protok)
	{
		GameObject[] sobe = protok.ekrani3d.sobe3D, hud = protok.hudEkrani.sobe2D, dijalozi = protok.dijalozi.dijaloziSvi;
		// The bedroom script on HUD slot 3 supplies the pet model that the bathroom, bath and
		// salon scripts are handed; that HUD object must already carry SpavacaSoba, or the Model
		// read throws.
		var spavaca = hud[3].GetComponent<SpavacaSoba>();
		// The pet's one material, trimmed and painted in the salon, set up by the teeth room.
		var koza = GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>().avatarMat = new Material();
		// The salon's tool loop (62) leaves taps free, so the maze the tweezers open can be played.
		protok.animacije.niz_animacija[62].blokirajKlik = false;
		NegaKupatilo(sobe, hud, spavaca.Model, koza);
		NegaZubi(sobe[4].transform, hud[4].transform, koza);
		NegaSpavaca(sobe[3].transform, hud[3].transform, dijalozi);
		NegaSalon(sobe[5].transform, hud[5].transform, spavaca.Model, koza);
		NegaIgre(dijalozi);
	}

	/// <summary>The bathroom: door, soap and sink, the sink's effects; the bath: soap and shower, in front of the pet at z 1.</summary>
	static void NegaKupatilo(GameObject[] sobe, GameObject[] hud, Transform model, Material koza)
	{
		// Room 2's 3D and HUD objects; the same two variables are reassigned to room 12 further
		// down.
		Transform soba = sobe[2].transform, panel = hud[2].transform;
		var kupatilo = panel.gameObject.AddComponent<KupatiloSoba>();
		kupatilo.Model = model;
		kupatilo.pozProzora = Many("Prozor", 2, soba);
		kupatilo.efekti = Add<EfektiLavaboi>("EfektiLavaboi", soba);
		kupatilo.efekti.efekti = Many("Efekat", 2, kupatilo.efekti.transform);
		Kol("Vrata", soba, -0.6f, 0.3f, 3f);
		Kol("SapunCeo", soba, -0.6f, -0.3f, 3f);
		Kol("PLANE_Lavaboi Ogledala", soba, 0.6f, 0.3f, 3f);
		kupatilo.OptionsDugme = Dugme("OptionsDugme", panel);
		kupatilo.OptionsDugme2 = Dugme("OptionsDugme2", panel);
		Dugmad(panel, "DnevnaSobaDugme", "KuhinjaSobaDugme", "SpavacaSobaDugme", "SalonDugme", "DressUpDugme", "DecorDugme", "SlikanjeKameromDugme",
			"PisanjeDugme", "KupanjeDugme", "PranjeZubaDugme", "LevelDugme", "CoinsHolderDugme", "DijamantHolderDugme", "SettingsDugme", "ShopCoinsDugme",
			"MisijeDugme", "DnevnaNagradaDugme", "ScreenshotDugme");

		// From here on, everything belongs to the bath room (12), not the bathroom.
		soba = sobe[12].transform;
		panel = hud[12].transform;
		var kupanje = panel.gameObject.AddComponent<KupatiloSobaTusiranje>();
		kupanje.Model = model;
		kupanje.avatarMat = koza;
		kupanje.pozProzora = Many("Prozor", 2, soba);
		kupanje.rukaTutorija = Ruka("rukaTutorija", soba);
		// Soap goes to the right (x 0.3) and the shower to the left (x -0.3), both at depth 1;
		// their transforms are what the bath script moves.
		kupanje.SapunCeoTransform = Kol("SapunCeo", soba, 0.3f, 0.1f, 1f, 0.05f).transform;
		kupanje.TusCeoTransform = Kol("TUSSS", soba, -0.3f, 0.2f, 1f, 0.05f).transform;
		Dugmad(panel, "CloseDuggme", "ScreenshotDugme");
	}

	/// <summary>The teeth room: brush and paste a little in front of the teeth, twelve strokes on the teeth at z 3.</summary>
	static void NegaZubi(Transform soba, Transform panel, Material koza)
	{
		var zubi = panel.gameObject.AddComponent<PranjeZubaSoba>();
		Transform cetkica = Obj("Cetkica", soba).transform, pasta = Obj("Pasta", soba).transform;
		cetkica.position = new Vector3(0.4f, -0.3f, 2.82f);
		pasta.position = new Vector3(-0.4f, -0.3f, 2.82f);
		zubi.CetkicaTransform = cetkica;
		Kol("PenaIzPasteKol", cetkica, 0.4f, -0.3f, 2.82f, 0.04f);
		zubi.PenaIzPasteTransform = Obj("PenaIzPaste", cetkica).transform;
		// Zeroing the local position puts the foam exactly at the brush's origin, so it follows
		// the brush wherever it is dragged.
		zubi.PenaIzPasteTransform.localPosition = Vector3.zero;
		Kol("CetkicaKol", cetkica, 0.4f, -0.3f, 2.72f, 0.06f);
		zubi.CentarCetkicaTransform = Obj("CentarCetkica", cetkica).transform;
		// The brush's centre sits 0.05 along the brush's local z, slightly off its origin.
		zubi.CentarCetkicaTransform.localPosition = new Vector3(0f, 0f, 0.05f);
		zubi.PastaTransform = pasta;
		zubi.CentarPasteTransform = Obj("CentarPaste", pasta).transform;
		zubi.CentarPasteTransform.localPosition = Vector3.zero;
		Kol("PastaKol", pasta, -0.4f, -0.15f, 2.82f, 0.06f);
		zubi.PastaTuba = Many("PastaTuba", 2, pasta);
		zubi.rukaTutorija = Ruka("rukaTutorija", soba);
		var stroke = Add<PodesiStrokuNaZubima>("HolderSaStrokama", soba);
		// The array is filled in the loop below; its length must stay at 12 to match the loop
		// bound.
		stroke.komadiciHrane = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			// Names alternate by parity (Crveni0, Plavi1, Crveni2, ...), and x steps by 0.1 from
			// -0.55 at i 0 to 0.55 at i 11, a row centred on x 0.
			var stroka = Kol((i % 2 == 0 ? "Crveni" : "Plavi") + i, stroke.transform, -0.55f + 0.1f * i, 0.25f, 3f, 0.08f);
			stroka.AddComponent<UgasiStrokeNaZubima>();
			stroka.AddComponent<Animation>();
			// Each stroke starts inactive and is switched on later by the stroke holder's script.
			stroka.SetActive(false);
			stroke.komadiciHrane[i] = stroka;
		}
		zubi.HolderSaStrokama = stroke.transform;
		Add<PodesiGlavniMaterijal>("PodesiGlavniMaterijal", soba).avatarMat = koza;
		Dugmad(panel, "CloseDugme", "DnevnaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme", "DressUpDugme", "DecorDugme", "SlikajSeDugme",
			"LevelDugme", "CoinsHolderDugme", "SettingsDugme", "PotionsDugme", "ScreenshotDugme");
	}

	/// <summary>The bedroom's lamp, its sleep timer and the sleep dialogs (24 with diamonds, 25 without), the too-tired dialog (2).</summary>
	static void NegaSpavaca(Transform soba, Transform panel, GameObject[] dijalozi)
	{
		Kol("PLANES_Lampe", soba, 0.9f, 0.3f, 3f);
		// Both sleep dialogs get a Tajmer and a BrojDijamanata label under the same names; the
		// timer script keeps one reference per dialog.
		Transform sDijamantima = dijalozi[24].transform, bezDijamanata = dijalozi[25].transform;
		var tajmer = Add<KontrolaTajmeraSpavanje>("KontrolaTajmeraSpavanje", panel);
		tajmer.sleepDijalogImasDijamante = dijalozi[24];
		tajmer.tajmer = Add<TextMesh>("Tajmer", sDijamantima);
		tajmer.tajmer2 = Add<TextMesh>("Tajmer", bezDijamanata);
		tajmer.brojDijamanataText = Add<TextMesh>("BrojDijamanata", sDijamantima);
		tajmer.brojDijamanataText2 = Add<TextMesh>("BrojDijamanata", bezDijamanata);
		// The diamonds dialog's own script is pointed at the timer text's object that the timer
		// script also writes to.
		sDijamantima.gameObject.AddComponent<SleepTajmerNormal>().pravoVremeDoKraja = tajmer.tajmer.gameObject;
		Taster("DijamantDugme", sDijamantima);
		bezDijamanata.gameObject.AddComponent<SleepTajmerBezDijamanata>();
		Taster("ShopDugme", bezDijamanata);
		dijalozi[2].AddComponent<ToTiredDijalog>();
		Dugmad(dijalozi[2].transform, "PotionDugme", "xDugmeToTired");
	}

	/// <summary>The salon: the pet's mouth, and the tools low in the room, each at the depth the script drags it at.</summary>
	static void NegaSalon(Transform soba, Transform panel, Transform model, Material koza)
	{
		var salon = panel.gameObject.AddComponent<SalonSoba>();
		// Walks three first-child levels down the model; a model with fewer levels would throw
		// here.
		salon.PozSkalaModela = model.GetChild(0).GetChild(0).GetChild(0);
		salon.avatarMat = koza;
		salon.ustaKol = Kol("UstaKol", soba, 0f, 0f, 3f, 0.3f);
		salon.bojeSpreja = new Color32[13];
		salon.efekatKosa = Add<ParticleSystemRenderer>("efekatKosa", soba).gameObject;
		salon.efekatSprej = Add<ParticleSystem>("efekatSprej", soba).gameObject;
		string[] alati = { "CetkicaKol", "MakazeKol", "SapunCeo", "TUSSS", "FenKol", "LupaKol", "PincetaKol" };
		float[] dubine = { 0.7160791f, 0.7791566f, 0.7180085f, 0.9566826f, 0.6870453f, 0.9018039f, 0.9116f };
		var t = new Transform[7];
		// x and y are scaled by each tool's depth, so x/z and y/z stay fixed per tool: the brush
		// (i 0, depth 0.716) lands near (-0.179, -0.200, 0.716), keeping ratios -0.25 and -0.28.
		for (int i = 0; i < 7; i++) t[i] = Kol(alati[i], soba, (-0.25f + 0.08f * i) * dubine[i], -0.28f * dubine[i], dubine[i], 0.03f).transform;
		salon.CetkicaFarbaTransform = t[0];
		salon.MakazeTransform = t[1];
		// The scissors' Animator lives on a child, so animating it leaves the dragged tool
		// transform untouched.
		Obj("Makaze", t[1]).AddComponent<Animator>();
		salon.CentarMakazeTransform = Obj("CentarMakaze", t[1]).transform;
		salon.CentarMakazeTransform.localPosition = new Vector3(0f, 0f, 0.02f);
		salon.SapunTransform = t[2];
		salon.TusTransform = t[3];
		Obj("Tus", t[3]);
		salon.FenTransform = t[4];
		salon.LupaTransform = t[5];
		salon.PincetaTransform = t[6];
		salon.OptionsDugme = Dugme("OptionsDugme", panel);
		salon.OptionsDugme2 = Dugme("OptionsDugme2", panel);
		Dugmad(panel, "CloseDugme", "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme", "SalonDugme", "SlikanjeKameromDugme",
			"LevelDugme", "CoinsHolderDugme", "DijamantHolderDugme", "SettingsDugme", "DnevnaNagradaDugme", "ScreenshotDugme");
		salon.dugmiciZaGasenje = Many("Gasenje", 1, panel);
	}

	/// <summary>The salon's dialogs: paint for coins (29), the ticks game (21) and the tweezers maze (22), both in the HUD's middle.</summary>
	static void NegaIgre(GameObject[] dijalozi)
	{
		Transform d = dijalozi[29].transform;
		var farbe = d.gameObject.AddComponent<KupovinaFarbeDijalog>();
		farbe.cene = new[] { 5, 10, 20, 30, 40, 50 };
		// Twelve price labels are created even though only six prices and six paint buttons are
		// set.
		farbe.ceneTXT = new TextMesh[12];
		for (int i = 0; i < 12; i++) farbe.ceneTXT[i] = Add<TextMesh>("Cena" + i, d);
		farbe.clips = new[] { new AnimationClip() };
		farbe.podesavanjeEkran = Okvir(d, "PodesavanjeEkran");
		for (int i = 0; i < 6; i++) Taster("DugmeFarba" + i, d);
		Taster("xDugmeFarbeDijalog", d);

		d = dijalozi[21].transform;
		var krpelji = Add<KontrolaKrpelja>("Krpelji", d);
		d.gameObject.AddComponent<KrpeljiEkran>().krpelji = krpelji.transform;
		krpelji.krpelji = new Transform[24];
		for (int i = 0; i < 24; i++)
		{
			// A new group is made at every sixth tick, before that tick is parented, so GetChild(i
			// / 6) finds it; this relies on the groups being the holder's only children, in
			// creation order.
			if (i % 6 == 0) Obj("Grupa" + i / 6, krpelji.transform);
			// i / 6 is integer division, so rows sit at y -1.5, -0.5, 0.5 and 1.5; for i 13 that
			// gives group 2, column 1, position (HudX - 0.8, 0.5).
			var krpelj = Kol("Krpelj" + i, krpelji.transform.GetChild(i / 6), HudX - 1.2f + 0.4f * (i % 6), -1.5f + i / 6, 5f, 0.3f);
			var telo = Obj("Telo", krpelj.transform);
			telo.AddComponent<Animation>();
			Obj("Noge", telo.transform).AddComponent<Animation>();
			krpelj.AddComponent<Krpelj>();
			// All 24 ticks start hidden; each carries a Krpelj script and animated body and legs.
			krpelj.SetActive(false);
			krpelji.krpelji[i] = krpelj.transform;
		}
		Taster("xDugmeSkidanjeKrpelja", d);

		d = dijalozi[22].transform;
		var lavirint = d.gameObject.AddComponent<LavirintEkran>();
		lavirint.PincetaTransform = Kol("PincetaKol", d, HudX + 0.5f, -1f, 3.5f, 0.3f).transform;
		lavirint.CentarPinceteTransform = Obj("CentarPincete", lavirint.PincetaTransform).transform;
		// The tweezers' working point sits half a unit up and one unit toward the camera's side in
		// the tweezers' own space.
		lavirint.CentarPinceteTransform.localPosition = new Vector3(0f, 0.5f, -1f);
		lavirint.KrpeljTransform = Kol("KrpeljLavirint", d, HudX - 0.5f, 1f, 3.5f, 0.3f).transform;
		lavirint.rigidBody = lavirint.KrpeljTransform.gameObject.AddComponent<Rigidbody>();
		// Without gravity the tick's body stays where physics pushes it instead of falling out of
		// the maze.
		lavirint.rigidBody.useGravity = false;
		lavirint.PomKrpeljTransform = Add<KrpeljLavirint>("PomKrpelj", d).transform;
		lavirint.lavirinti = Many("Lavirint", 1, d);
		// Stores the tick's start position as a copied Vector3, so it must come after the tick is
		// placed above.
		lavirint.pozKrp = new[] { lavirint.KrpeljTransform.position };
		// As a trigger, the end zone reports the tick's arrival without blocking it.
		Kol("Kraj", d, HudX - 1.5f, 1f, 3.5f, 0.3f).AddComponent<ProveriKrajLavirinta>().GetComponent<BoxCollider>().isTrigger = true;
		Taster("xDugmeLavirint", d);
	}

	/// <summary>A hidden hint hand whose first child plays its animation.</summary>
	static GameObject Ruka(string name, Transform parent)
	{
		var ruka = Obj(name, parent, false);
		// The animation sits on a child named after the hand, so the hand's own object can be
		// shown or hidden separately.
		Obj(name + "Animacija", ruka.transform).AddComponent<Animation>();
		return ruka;
	}
}
