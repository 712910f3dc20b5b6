// The host's part of scene 2 for dress-up (room 6) and the decor rooms 7-10 with their dialogs.
using System;
using UnityEngine;

public static partial class Scene
{
	static void Dekor(KontrolaProtokaKrozEkrane protok)
	{
		GameObject[] hud = protok.hudEkrani.sobe2D;
		GameObject[] dijalozi = protok.dijalozi.dijaloziSvi;
		GameObject[] ekrani = protok.fullscreenEkrani.ekraniFullScreen;
		Transform koini = GameObject.Find("CoinsKontroler").transform;
		// Dress-up: seven categories; the pet is the rooms' shared model.
		var dressUp = (DressUpSoba)EkranDekora(typeof(DressUpSoba), hud[6], 7, protok.transform, koini);
		dressUp.Model = hud[0].GetComponent<DnevnaSoba>().Model;
		// The decor rooms 0-3 on HUD 7-10, each with its palette: one swatch a colour, a mark on the chosen one.
		Type[] interfejsi = { typeof(DecorDnevnaInterfejs), typeof(DecorKuhinjaInterfejs), typeof(DecorKupatiloInterfejs), typeof(DecorSpavacaInterfejs) };
		int[] kategorije = { 6, 6, 6, 9 };
		for (int i = 0; i < 4; i++)
		{
			var interfejs = EkranDekora(interfejsi[i], hud[7 + i], kategorije[i], protok.transform, koini);
			var boje = Add<BojaDugmeMenjanjeBoja>("coloringScript", interfejs.transform);
			foreach (var _ in Paleta)
			{
				var boja = Taster("Boja", boje.transform);
				boja.AddComponent<SpriteRenderer>();
				Obj("Izabrana", boja.transform);
			}
			Set(interfejs, "coloringScript", boje.transform);
		}
		// Locked until a level (dialog 4): sells the element early through the room that is open.
		var zakljucan = dijalozi[4].AddComponent<LockedUntilLevelDijalog>();
		zakljucan.podesavanjeEkran = Okvir(dijalozi[4].transform, "podesavanjeEkran");
		(zakljucan.decorDnevna, zakljucan.decorKuhinja, zakljucan.decorKupatilo, zakljucan.decorSpavaca, zakljucan.decorDressUp) = (hud[7], hud[8], hud[9], hud[10], hud[6]);
		Dugmad(dijalozi[4].transform, "UnlockDugme", "xDugmeLockedUntil");
		// The buy-full-game screen (15) shows a room set: wall 3, floor 5, tablecloth 15.
		var karta = Add<RoomSetCard>("RoomSetCard", ekrani[15].transform);
		karta.item1.redniBroj = 3;
		karta.item2 = new RoomSetCard.Item { tip = RoomSetCard.TipItema.pod, redniBroj = 5 };
		karta.item3 = new RoomSetCard.Item { tip = RoomSetCard.TipItema.stoljnjak, redniBroj = 15 };
	}

	/// <summary>A dress-up or decor screen on its HUD panel: a button for each btn* field, the select button
	/// with its six states, a highlight and a new-item badge a category, and the flow and coin controllers.</summary>
	static MonoBehaviour EkranDekora(Type tip, GameObject panel, int brojKategorija, Transform tok, Transform koini)
	{
		var ekran = (MonoBehaviour)panel.AddComponent(tip);
		foreach (var polje in tip.GetFields())
			if (polje.Name.StartsWith("btn")) polje.SetValue(ekran, Taster(polje.Name == "btnSelect" ? "SelectButtons" : polje.Name, panel.transform).transform);
		Transform izbor = (Transform)tip.GetField("btnSelect").GetValue(ekran);
		izbor.gameObject.AddComponent<SelectButtonInterface>();
		Many("Stanje", 6, izbor);
		Set(ekran, "activeButtons", Many("Aktivno", brojKategorija, panel.transform));
		var novo = Many("Novo", brojKategorija, panel.transform);
		foreach (var znak in novo)
		{
			Obj("Znak", znak.transform);
			Add<TextMesh>("Broj", znak.transform);
		}
		Set(ekran, "newItemBadges", novo);
		Set(ekran, "ControlFlow", tok);
		Set(ekran, "ControlCoins", koini);
		return ekran;
	}
}
