using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Sits on the object "SaveGame" and lives through scene loads (control). The progress is every key
/// the project's PlayerPrefs lists in listaItemaPrefs; it goes to bytes for the cloud, or into a
/// local slot with the slot's labels, and comes back from either.
/// </summary>
public class SaveLoadControll : MonoBehaviour {

	public static SaveLoadControll control;
	byte[] podaciZaVracanje;

	void Awake () {
		if (control == null) {
			control = this;
			DontDestroyOnLoad(gameObject);
		} else if (control != this) {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Count, then key, type (1 float, 2 int, 3 string) and value of each listed key that is set.
	/// The slot count belongs to this device, so it is left out.
	/// </summary>
	public byte[] GetPlayerData () {
		List<PrefsPodatak> lista = new List<PrefsPodatak>();
		foreach (PrefsPodatak podatak in PlayerPrefs.listaItemaPrefs) {
			if (podatak.key != "brojSacuvanihProgresa" && PlayerPrefs.HasKey(podatak.key)) {
				lista.Add(podatak);
			}
		}
		MemoryStream tok = new MemoryStream();
		BinaryWriter pisac = new BinaryWriter(tok);
		pisac.Write(lista.Count);
		foreach (PrefsPodatak podatak in lista) {
			pisac.Write(podatak.key);
			pisac.Write(podatak.tip);
			if (podatak.tip == 1) {
				pisac.Write(PlayerPrefs.GetFloat(podatak.key));
			} else if (podatak.tip == 2) {
				pisac.Write(PlayerPrefs.GetInt(podatak.key));
			} else {
				pisac.Write(PlayerPrefs.GetString(podatak.key));
			}
		}
		pisac.Flush();
		return tok.ToArray();
	}

	/// <summary>
	/// Writes the progress back at once, then reloads the main game through the in-between scene.
	/// The main scene saves its own values (coins, energies) as it is torn down, so the progress is
	/// written once more when the in-between scene has loaded, before the main scene reads it.
	/// </summary>
	public void SetPlayerData (byte[] podaci) {
		VratiPodatke(podaci);
		podaciZaVracanje = podaci;
		MedjuScenaLoader.sceneForLoadMedjuscena = 2;
		SceneManager.LoadScene(1);
	}

	void OnLevelWasLoaded (int level) {
		if (podaciZaVracanje != null) {
			VratiPodatke(podaciZaVracanje);
			podaciZaVracanje = null;
		}
	}

	void VratiPodatke (byte[] podaci) {
		BinaryReader citac = new BinaryReader(new MemoryStream(podaci));
		int broj = citac.ReadInt32();
		for (int i = 0; i < broj; i++) {
			string kljuc = citac.ReadString();
			int tip = citac.ReadInt32();
			if (tip == 1) {
				PlayerPrefs.SetFloat(kljuc, citac.ReadSingle());
			} else if (tip == 2) {
				PlayerPrefs.SetInt(kljuc, citac.ReadInt32());
			} else {
				PlayerPrefs.SetString(kljuc, citac.ReadString());
			}
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Slot data and labels go straight to UnityEngine.PlayerPrefs, so they stay out of the listed
	/// progress (a slot never holds other slots).
	/// </summary>
	public void Save (int slot) {
		UnityEngine.PlayerPrefs.SetString("SacuvanProgres" + slot, System.Convert.ToBase64String(GetPlayerData()));
		UnityEngine.PlayerPrefs.SetString("imeUredjaja" + slot, SystemInfo.deviceName);
		UnityEngine.PlayerPrefs.SetString("VremeCuvanja" + slot, SaveGameEkran.vremeCuvanja);
		UnityEngine.PlayerPrefs.SetString("TrenutniLevelZaLoadSave" + slot, Konstante.level.ToString());
		UnityEngine.PlayerPrefs.SetString("brojKoinaZaLoadSave" + slot, Konstante.brojKoina.ToString());
		PlayerPrefs.Save();
	}

	public void Load (int slot) {
		string podaci = PlayerPrefs.GetString("SacuvanProgres" + slot, string.Empty);
		if (podaci != string.Empty) {
			SetPlayerData(System.Convert.FromBase64String(podaci));
		} else {
			Debug.Log("Nema sacuvanog progresa u slotu " + slot);
		}
	}
}
