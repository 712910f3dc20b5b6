// The host's scene data for the catalogues scene 2 holds: the decor of the four rooms and the wardrobe,
// each a few blank placeholder elements, in their plainest working form.
using System;
using UnityEngine;

public static partial class Scene
{
	/// <summary>The colours of the decor palettes.</summary>
	public static readonly Color[] Paleta = { Color.red, Color.green, Color.blue, Color.yellow, Color.black, Color.gray };

	static void Set(object o, string polje, object v) => o.GetType().GetField(polje).SetValue(o, v);

	/// <summary>A decor room's catalogue: the named categories, four elements in each: 0 chosen (named by
	/// Items entry 526), 1 colourable for 50 coins, 2 from level 3 for 40, 3 premium. The living room's two
	/// consoles have one more element for each level from 2 on, so that every level-up shows two new items.</summary>
	static void Katalog(MonoBehaviour logika, string kategorije)
	{
		Type tip = logika.GetType(), kat = tip.GetNestedType("Category"), el = tip.GetNestedType("Element"), lista = tip.GetNestedType("ElementList");
		string[] tipovi = kategorije.Split(' ');
		var niz = Array.CreateInstance(kat, tipovi.Length);
		for (int c = 0; c < tipovi.Length; c++)
		{
			object k = Activator.CreateInstance(kat), elementi = Activator.CreateInstance(lista);
			Set(k, "categoryType", Enum.Parse(kat.GetNestedType("Type"), tipovi[c]));
			int broj = logika is DecorDnevna && c < 2 ? Konstante.maksimalniLevel + 3 : 4;
			for (int e = 0; e < broj; e++)
			{
				object x = Activator.CreateInstance(el);
				Set(x, "active", e == 0); Set(x, "colorable", e == 1); Set(x, "premium", e == 3);
				Set(x, "unlockAtLvl", e == 2 ? 3 : e > 3 ? e - 2 : 1); Set(x, "price", e == 1 ? 50 : e == 0 || e == 3 ? 0 : 40); Set(x, "localizationIndex", e == 0 || e > 3 ? 526 : 0);
				Set(x, "Object1", Obj("Predmet" + c + e, logika.transform)); Set(x, "mat", new Material());
				Set(x, "materialElements", Activator.CreateInstance(el.GetField("materialElements").FieldType));
				lista.GetMethod("Add").Invoke(elementi, new[] { x });
			}
			Set(k, "elements", elementi);
			niz.SetValue(k, c);
		}
		Set(logika, "catArray", niz);
		Set(tip.GetField("palette").GetValue(logika), "list", Paleta);
	}

	/// <summary>The wardrobe, every category on element 0: hats (2 for 30 coins named by Items entry 526), eyes,
	/// glasses, boys' outfits with 0, 2 and 1 parts, funny costumes, girls' outfits, animal costumes (1 premium).</summary>
	static void Garderoba(DressCharacter d)
	{
		var tip = new[] { DressCharacter.Category.Type.Hats, DressCharacter.Category.Type.EyeColor, DressCharacter.Category.Type.Glasses,
			DressCharacter.Category.Type.OutFits, DressCharacter.Category.Type.Costumes, DressCharacter.Category.Type.OutFits, DressCharacter.Category.Type.Costumes };
		int[][] delovi = { new[] { 0, 0, 0 }, new[] { 0, 0 }, new[] { 0, 0 }, new[] { 0, 2, 1 }, new[] { 0, 1, 1 }, new[] { 0, 1 }, new[] { 0, 1 } };
		d.catArray = new DressCharacter.Category[7];
		for (int c = 0; c < 7; c++)
		{
			d.catArray[c] = new DressCharacter.Category { categoryType = tip[c], elements = new DressCharacter.ElementList() };
			for (int e = 0; e < delovi[c].Length; e++)
				d.catArray[c].elements.Add(new DressCharacter.Element { unlockAtLvl = 1, active = e == 0, premium = c == 6 && e == 1,
					price = c == 0 && e == 2 ? 30 : 0, localizationIndex = c == 0 && e == 2 ? 526 : 0,
					Object1 = Obj("Predmet" + c + e, d.transform), partsOfCostumes = Many("Deo" + c + e + "_", delovi[c][e], d.transform) });
		}
	}
}
