/*
 * Shadows UnityEngine.PlayerPrefs: the setters store values in Unity's prefs and also append each
 * new key with a type code (1 float, 2 int, 3 string) to the static listaItemaPrefs. Save writes
 * that list as LISTA0, LISTA1 and so on, each in the form key###type, and then flushes, while
 * UcitajListu rebuilds the list from those entries. Getters, HasKey and the deletes pass straight
 * through. Keys saved in an earlier session are known to ProveriKljuc only after UcitajListu has
 * run.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class PrefsPodatak
{
	public string key;
	public int tip;
}
public class PlayerPrefs : MonoBehaviour
{	
	public static List<PrefsPodatak> listaItemaPrefs = new List<PrefsPodatak>();

	public static void UcitajListu()
	{		
		listaItemaPrefs.RemoveRange(0,listaItemaPrefs.Count);
		
		// Reading stops at the first missing index, so with LISTA0 and LISTA2 stored only LISTA0
		// is loaded.
		for(int i = 0; HasKey("LISTA" + i.ToString()); i++)
		{
			string vrednosPrefsa = UnityEngine.PlayerPrefs.GetString("LISTA" + i.ToString());
			string[] delim = new string[1]{"###"};
			// For example "score###2" splits into key "score" and tip 2.
			string[] splitPodaci = vrednosPrefsa.Split(delim,System.StringSplitOptions.None);
			
			PrefsPodatak podatakZaListu = new PrefsPodatak();
			podatakZaListu.tip = int.Parse(splitPodaci[1]);
			podatakZaListu.key = splitPodaci[0];
			
			listaItemaPrefs.Add(podatakZaListu);
		}
	}
	
	public static void SacuvajCeluListu()
	{
		for(int i = 0; i < listaItemaPrefs.Count; i++)
		{
			UnityEngine.PlayerPrefs.SetString("LISTA"+i.ToString(),listaItemaPrefs[i].key+"###"+listaItemaPrefs[i].tip.ToString());
		}
	}
	
	public static void Save()
	{
		SacuvajCeluListu();
		UnityEngine.PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Scans the whole list with no early exit, so duplicate entries do not change the result.
	/// </summary>
	public static bool ProveriKljuc(string kljuc)
	{
		bool ind = false;
		
		for(int i = 0; i < listaItemaPrefs.Count; i++)
		{
			if(listaItemaPrefs[i].key == kljuc)
			{
				ind = true;
			}
		}
		return ind;
	}
	
	public static void SetFloat(string key, float value)
	{
		PrefsPodatak podatakZaListu = new PrefsPodatak();
		podatakZaListu.tip = 1;
		podatakZaListu.key = key;
		// Only the first set adds an entry, so a key first set by SetInt and later by SetFloat
		// keeps tip 2.
		if(!ProveriKljuc(key))
		{
			listaItemaPrefs.Add(podatakZaListu);
		}
		UnityEngine.PlayerPrefs.SetFloat(key,value);
	}
	public static void SetInt(string key, int value)
	{
		PrefsPodatak podatakZaListu = new PrefsPodatak();
		podatakZaListu.tip = 2;
		podatakZaListu.key = key;
		
		if(!ProveriKljuc(key))
		{
			listaItemaPrefs.Add(podatakZaListu);
		}
		UnityEngine.PlayerPrefs.SetInt(key,value);
	}
	public static void SetString(string key, string value)
	{
		PrefsPodatak podatakZaListu = new PrefsPodatak();
		podatakZaListu.tip = 3;
		podatakZaListu.key = key;
		
		if(!ProveriKljuc(key))
		{
			listaItemaPrefs.Add(podatakZaListu);
		}
		UnityEngine.PlayerPrefs.SetString(key,value);
	}
	public static void StampajListu()
	{
		Debug.LogWarning("PocetakListe");
		for(int i = 0; i < listaItemaPrefs.Count; i++)
		{
			Debug.LogWarning("Lista: " + listaItemaPrefs[i].key + " ---- " + listaItemaPrefs[i].tip);
		}
		Debug.LogWarning("KrajListe");
	}
	
	
	public static float GetFloat(string key)
	{
		return UnityEngine.PlayerPrefs.GetFloat(key);
	}
	public static int GetInt(string key)
	{
		return UnityEngine.PlayerPrefs.GetInt(key);
	}
	public static string GetString(string key)
	{
		return UnityEngine.PlayerPrefs.GetString(key);
	}
	public static float GetFloat(string key,float value)
	{
		return UnityEngine.PlayerPrefs.GetFloat(key,value);
	}
	public static int GetInt(string key,int value)
	{
		return UnityEngine.PlayerPrefs.GetInt(key,value);
	}
	public static string GetString(string key, string value)
	{
		return UnityEngine.PlayerPrefs.GetString(key,value);
	}
	public static bool HasKey(string key)
	{
		return  UnityEngine.PlayerPrefs.HasKey(key);
	}
	/// <summary>
	/// Removes the value from Unity's storage only; listaItemaPrefs keeps its entry.
	/// </summary>
	public static void DeleteKey(string key)
	{
		UnityEngine.PlayerPrefs.DeleteKey(key);
	}
	public static void DeleteAll()        
	{
		UnityEngine.PlayerPrefs.DeleteAll();
	}
}
