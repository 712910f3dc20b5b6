// The host's part of scene 2 for the settings, language, legal, save and load screens, the quit dialog, the photo room 11 and the share screen 7.
using System;
using UnityEngine;

public static partial class Scene
{
	static void Podesavanja(KontrolaProtokaKrozEkrane protok)
	{
		GameObject[] ekrani = protok.fullscreenEkrani.ekraniFullScreen, dijalozi = protok.dijalozi.dijaloziSvi;

		// Settings (screen 0): it moves its save and load buttons itself, so the screen stands in front of the HUD camera.
		ekrani[0].transform.position = new Vector3(HudX, 0f, 5f);
		var settings = ekrani[0].AddComponent<SettingsEkran>();
		Transform t = settings.transform;
		Dugmad(t, "xSettingsDugme", "ZvuciDugme", "NotifDugme", "JezikDugme", "LegalAndSupportDugme", "HowToDugme", "MoreGamesDugme");
		settings.saveDugme = Taster("SaveDugme", t);
		settings.loadDugme = Taster("LoadDugme", t);
		settings.zastaveDrzava = Many("Zastava", 26, t);
		settings.clips = Klipovi(3);
		settings.PodesavanjeDijaloga = Okvir(t, "PodesavanjeDijaloga");
		settings.PodesavanjeDijalogaJezik = Okvir(t, "PodesavanjeDijalogaJezik");
		Natpis(settings.gameObject);
		ekrani[0].AddComponent<settingsEkranCeo>().restoreDugme = new[] { Obj("RestoreDugme", t, false) };

		// The language screen (8): one flag button a language.
		var jezik = ekrani[8].AddComponent<JezikEkran>();
		t = jezik.transform;
		Dugmad(t, "xDugmeJezikEkran", "backDugmeJezikEkran");
		jezik.zastaveDrzava = new GameObject[26];
		for (int i = 0; i < 26; i++) (jezik.zastaveDrzava[i] = Taster("JezikDugme" + i, t)).AddComponent<UnityEngine.UI.Image>();
		jezik.clips = Klipovi(2);
		jezik.podesavanjeEkran = Okvir(t, "PodesavanjeEkran");
		Natpis(jezik.gameObject);

		// Legal and support (5), privacy (10), credits (11), how to play (1).
		var legal = ekrani[5].AddComponent<LegalAndSuppport>();
		Dugmad(legal.transform, "xDugmeLegalAndSupport", "backDugmeLegalAndSupport", "PrivacyDugme", "CreditsDugme", "FAQDugme");
		legal.clips = Klipovi(2);
		legal.podesavanjeEkran = Okvir(legal.transform, "PodesavanjeEkran");
		var privacy = ekrani[10].AddComponent<PrivacyEkran>();
		privacy.sliderHolder = Obj("Slajder", privacy.transform).transform;
		Dugmad(privacy.sliderHolder, "xDugmePrivacy", "AdMob", "Facebook", "Chartboost", "MoPub", "Flurry", "MailUs", "MobileCore");
		Taster("xDugmeCredits", ekrani[11].AddComponent<CreditsEkran>().transform);
		Dugmad(ekrani[1].AddComponent<HowToEkran>().transform, "xDugmeHowToPlay", "TutorijalDugme");

		// The rating, quit, microphone and cloud save dialogs.
		var rate1 = dijalozi[0].AddComponent<Rate1Dijalog>();
		Dugmad(rate1.transform, "xDugmeRate1", "SadDugme", "NormalDugme", "HappyDugme");
		rate1.clips = Klipovi(2);
		rate1.podesavanjeEkran = Okvir(rate1.transform, "PodesavanjeEkran");
		Dugmad(dijalozi[1].transform, "xDugmeRate2", "YesDugme", "NoDugme");
		dijalozi[1].AddComponent<Rate2Dijalog>().podesavanjeEkran = Okvir(dijalozi[1].transform, "PodesavanjeEkran");
		Dugmad(dijalozi[32].transform, "xDugmeNoviRate", "RateDugme");
		dijalozi[32].AddComponent<NoviRateDijalog>().podesavanjeEkran = Okvir(dijalozi[32].transform, "PodesavanjeEkran");
		Dugmad(dijalozi[23].transform, "xDugmeQuitDijalog", "YesDugme", "NoDugme");
		dijalozi[23].AddComponent<QuitDiajalog>().podesavanjeEkran = Okvir(dijalozi[23].transform, "PodesavanjeEkran");
		Dugmad(dijalozi[9].AddComponent<MIkrofonEkranGlavnaScena>().transform, "xDugme", "OkDugme");
		Dugmad(dijalozi[14].AddComponent<ErrorSavingGame>().transform, "xDugme", "OKDugme");
		Dugmad(dijalozi[15].AddComponent<CheckInternetConncetion>().transform, "xDugme", "OKDugme");
		Dugmad(dijalozi[16].AddComponent<SuccsefulSave>().transform, "xDugme", "OKDugme");

		// The local save (14) and load (13) screens: ten slots on a slider, each with its labels, and their confirm dialogs.
		var save = ekrani[14].AddComponent<SaveGameEkran>();
		Taster("xAboutDugme", save.transform);
		save.sliderHolder = Obj("Slajder", save.transform).transform;
		save.Slotovi = Slotovi(save.sliderHolder, "Dugme", out save.imenaUredjaja, out save.level, out save.brojKoina, out save.vreme);
		save.SlotoviPrazni = new GameObject[10];
		for (int i = 0; i < 10; i++) save.SlotoviPrazni[i] = Taster("EmptyDugme" + (i + 1), save.sliderHolder);
		save.OverWriteDijalog = Obj("OverWriteDijalog", save.transform, false);
		Dugmad(save.OverWriteDijalog.AddComponent<OverWriteDijalog>().transform, "xDugme", "YesDugme", "NoDugme");
		var load = ekrani[13].AddComponent<LoadGameEkran>();
		Taster("xAboutDugme", load.transform);
		load.sliderHolder = Obj("Slajder", load.transform).transform;
		load.Slotovi = Slotovi(load.sliderHolder, "Dugme", out load.imenaUredjaja, out load.level, out load.brojKoina, out load.vreme);
		load.LoadDijalog = Obj("AreYouSureToLoad", load.transform, false);
		Dugmad(load.LoadDijalog.AddComponent<AreYouSureToLoad>().transform, "xDugme", "YesDugme", "NoDugme");

		// The photo room (11): the webcam picture behind the pet, its buttons on the HUD; the screenshot control.
		var slikanje = protok.hudEkrani.sobe2D[11].AddComponent<SlikanjeSaKameru>();
		t = slikanje.transform;
		slikanje.switchCameraDugme = Taster("SwitchCameraDugme", t);
		slikanje.PauseDugme = Taster("PauseDugme", t);
		slikanje.UnpauseDugme = Taster("UnpauseDugme", t);
		slikanje.Tutorijal = Taster("Tutorijal", t, false);
		Dugmad(t, "DonePhotoDugme", "BackDugme", "HelpDugme", "ResetDugme");
		protok.ekrani3d.sobe3D[11].AddComponent<KontrolaModelaSlikanje>();
		var slikaj = Add<ScreenShotKontroler>("ScreenShotKontroler", protok.transform);
		slikaj.HudKamera = GameObject.Find("HudKamera");
		slikaj.DugmiciDnevnaZagasenje = new GameObject[0];

		// The share screen (7): browse, delete and share the photos.
		var share = ekrani[7].AddComponent<ShareSlikeEkran>();
		share.StrelicaLevo = Taster("StrelicaLevoDugme", share.transform);
		share.StrelicaDesno = Taster("StrelicaDesnoDugme", share.transform);
		Dugmad(share.transform, "DeleteDugme", "FaceDugme", "TwitterDugme", "InstagramDugme", "TumblrDugme", "DefaultDugme", "xDugmeShareSlike");
	}

	/// <summary>count animation clips of the default length.</summary>
	static AnimationClip[] Klipovi(int count)
	{
		var clips = new AnimationClip[count];
		for (int i = 0; i < count; i++) clips[i] = new AnimationClip();
		return clips;
	}

	/// <summary>The frame a screen or dialog sets up after its animation.</summary>
	static GameObject Okvir(Transform parent, string name) => Add<PodesavanjeDijaloga2>(name, parent).gameObject;

	/// <summary>A screen's label that its xmlParser fills from the Interfejs table (entry 72).</summary>
	static void Natpis(GameObject ekran)
	{
		var natpis = Add<TextMesh>("Natpis", ekran.transform);
		natpis.gameObject.AddComponent<MeshRenderer>();
		var parser = ekran.AddComponent<xmlParser>();
		parser.texts = new xmlParser.TextElementList();
		parser.texts.Add(new xmlParser.Texts { textTransform = natpis.transform, xmlIndex = 72 });
	}

	/// <summary>Ten slot buttons name1..name10, each with its device, level, coins and time labels.</summary>
	static GameObject[] Slotovi(Transform parent, string name, out TextMesh[] ime, out TextMesh[] level, out TextMesh[] koini, out TextMesh[] vreme)
	{
		var slotovi = new GameObject[10];
		for (int i = 0; i < 10; i++) slotovi[i] = Taster(name + (i + 1), parent);
		Func<string, TextMesh[]> natpisi = n => Array.ConvertAll(slotovi, s => Add<TextMesh>(n, s.transform));
		(ime, level, koini, vreme) = (natpisi("Ime"), natpisi("Level"), natpisi("Koini"), natpisi("Vreme"));
		return slotovi;
	}
}
