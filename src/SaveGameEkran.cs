/*
 * Shows the save slots and writes the current progress into one of them. The number of used slots
 * comes from the PlayerPrefs key brojSacuvanihProgresa. For a given count, PodesiSlotove shows the
 * filled slots below it, shows the next empty slot, and copies the stored device name, time, level
 * and coin text for the highest slot. Tapping an empty slot saves at once, while tapping a filled
 * slot opens OverWriteDijalog and waits for OverWrajtuj. Both paths send a Save message with the
 * slot number to the SaveGame object and then refresh the screen. The list can be dragged as on
 * the other screens, but only when more than four slots are used.
 */
using UnityEngine;

public class SaveGameEkran : MonoBehaviour {

	public Camera HudCamera;
	string rez2dKamera;

    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public Transform sliderHolder;
	Vector3 pocetnaSlider;
	float granicaDole;
	/// <summary>
	/// Upper drag limit; granicaDole is never assigned and stays 0, so the list moves between local
	/// y 0 and 9.
	/// </summary>
	float granicaGore = 9f;
	Vector3 pocetnaMis;
	float vremeKlika;

    public GameObject[] Slotovi;
    public GameObject[] SlotoviPrazni;
    public TextMesh[] imenaUredjaja;
    public TextMesh[] level;
    public TextMesh[] brojKoina;
    public TextMesh[] vreme;

    /// <summary>
    /// True while four or fewer slots are used; Update then skips the drag branch.
    /// </summary>
    bool blokirajSlajder;

    private string[] meseci = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
    /// <summary>
    /// Public static text set from VratiFormatiranoVreme immediately before each Save message is
    /// sent.
    /// </summary>
    public static string vremeCuvanja = " ";

    int kojiSlot;
    public GameObject OverWriteDijalog;

	void OnEnable () {
        // Calls PodesiSlotove for every count from 0 up to the stored one. Each call fills in the
        // labels of its own slot, so together the calls cover all used slots, and the last call
        // decides visibility and the drag lock.
        int brojSlotova = PlayerPrefs.GetInt("brojSacuvanihProgresa");
        for (int i = 0; i <= brojSlotova; i++) {
            PodesiSlotove(i);
        }
    }

    /// <summary>
    /// Treats its argument as the number of filled slots: with 3, Slotovi 0 to 2 are shown and
    /// their empty twins hidden, the remaining Slotovi are hidden, and SlotoviPrazni[3] is shown.
    /// Labels are written only for slot 3, at array index 2.
    /// </summary>
    public void PodesiSlotove(int brojSlotova) {
        Debug.Log("Broj Slotova je " + brojSlotova);
        //Podesava koji slotovi su ukljuceni, a koji iskljuceni
        for (int i = 0; i < Slotovi.Length; i++) {
            if (i < brojSlotova) {
                Slotovi[i].SetActive(true);
                SlotoviPrazni[i].SetActive(false);
            } else {
                Slotovi[i].SetActive(false);
                // The guard keeps the index below 10; the same empty slot is enabled again on each
                // pass of the loop.
                if (brojSlotova < 10) {
                    SlotoviPrazni[brojSlotova].SetActive(true);
                }
            }
        }
        //Hendluje da slajder za levele ne moze da se otvara ako nema bas puno levela
        if (brojSlotova <= 4) {
            blokirajSlajder = true;
        } else {
            blokirajSlajder = false;
        }
        //Konacno podesi imena, levele, dijamante i vreme pravljenja save game-a
        if (brojSlotova > 0) {
            PodesiImenaUredjaja("ime", brojSlotova, PlayerPrefs.GetString("imeUredjaja" + brojSlotova));
            PodesiImenaUredjaja("vreme", brojSlotova, PlayerPrefs.GetString("VremeCuvanja" + brojSlotova));
            PodesiImenaUredjaja("leveli", brojSlotova, PlayerPrefs.GetString("TrenutniLevelZaLoadSave" + brojSlotova));
            PodesiImenaUredjaja("koini", brojSlotova, PlayerPrefs.GetString("brojKoinaZaLoadSave" + brojSlotova));
        }
    }

    /// <summary>
    /// Writes one label of one slot, with redBroj 1-based and shifted down by one for the arrays;
    /// an unrecognised staPodesavam changes nothing.
    /// </summary>
    public void PodesiImenaUredjaja(string staPodesavam, int redBroj, string vrednost) {
        Debug.Log(staPodesavam+" rb "+redBroj+" vreme "+vrednost);
        if (staPodesavam == "ime") {
            imenaUredjaja[redBroj-1].text = vrednost;
        } else if (staPodesavam == "leveli") {
            level[redBroj-1].text = vrednost;
        } else if (staPodesavam == "koini") {
            brojKoina[redBroj-1].text = vrednost;
        } else if (staPodesavam == "vreme") {
            vreme[redBroj-1].text = vrednost;
        }
    }

    void Update() {
        //==============================================================
        //Hendluje 2D Dugmice
        //==============================================================
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            pocetnaSlider = sliderHolder.localPosition;
            pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            vremeKlika = Time.time;
            AnimacijaDugmeta(rez2dKamera, 0);
        } else if (Input.GetMouseButton(0) && !blokirajSlajder) {
            float curZ = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
            float newY = Mathf.Clamp(pocetnaSlider.y + curZ, granicaDole, granicaGore);
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, newY, sliderHolder.localPosition.z);
        } else if (Input.GetMouseButtonUp(0)) {
            string rezUp = RaycastFunct2DCamera(Input.mousePosition);
            // A release counts as a tap only on the same object and within 150 ms, so dragging the
            // list never triggers a save.
            if (rez2dKamera == rezUp && Time.time - vremeKlika < 150f / 1000f) {
                KlikNa2DObjekat(rezUp);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta) {
        // Dugme1 to Dugme10 are filled slots and go through the overwrite dialog; EmptyDugme1 to
        // EmptyDugme10 save immediately.
        if (imeObjekta == "xAboutDugme") {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliSettings();
        } else if (imeObjekta == "Dugme1") {
            Debug.Log(imeObjekta);
            OverWriteProgress(1);
        } else if (imeObjekta == "Dugme2") {
            Debug.Log(imeObjekta);
            OverWriteProgress(2);
        } else if (imeObjekta == "Dugme3") {
            Debug.Log(imeObjekta);
            OverWriteProgress(3);
        } else if (imeObjekta == "Dugme4") {
            Debug.Log(imeObjekta);
            OverWriteProgress(4);
        } else if (imeObjekta == "Dugme5") {
            Debug.Log(imeObjekta);
            OverWriteProgress(5);
        } else if (imeObjekta == "Dugme6") {
            Debug.Log(imeObjekta);
            OverWriteProgress(6);
        } else if (imeObjekta == "Dugme7") {
            Debug.Log(imeObjekta);
            OverWriteProgress(7);
        } else if (imeObjekta == "Dugme8") {
            Debug.Log(imeObjekta);
            OverWriteProgress(8);
        } else if (imeObjekta == "Dugme9") {
            Debug.Log(imeObjekta);
            OverWriteProgress(9);
        } else if (imeObjekta == "Dugme10") {
            Debug.Log(imeObjekta);
            OverWriteProgress(10);
        } else if (imeObjekta == "EmptyDugme1") {
            Debug.Log(imeObjekta);
            SnimiProgress(1);
        } else if (imeObjekta == "EmptyDugme2") {
            Debug.Log(imeObjekta);
            SnimiProgress(2);
        } else if (imeObjekta == "EmptyDugme3") {
            Debug.Log(imeObjekta);
            SnimiProgress(3);
        } else if (imeObjekta == "EmptyDugme4") {
            Debug.Log(imeObjekta);
            SnimiProgress(4);
        } else if (imeObjekta == "EmptyDugme5") {
            Debug.Log(imeObjekta);
            SnimiProgress(5);
        } else if (imeObjekta == "EmptyDugme6") {
            Debug.Log(imeObjekta);
            SnimiProgress(6);
        } else if (imeObjekta == "EmptyDugme7") {
            Debug.Log(imeObjekta);
            SnimiProgress(7);
        } else if (imeObjekta == "EmptyDugme8") {
            Debug.Log(imeObjekta);
            SnimiProgress(8);
        } else if (imeObjekta == "EmptyDugme9") {
            Debug.Log(imeObjekta);
            SnimiProgress(9);
        } else if (imeObjekta == "EmptyDugme10") {
            Debug.Log(imeObjekta);
            SnimiProgress(10);
        }
    }

    /// <summary>
    /// Only stores the slot and opens the dialog; the save itself happens in OverWrajtuj, using
    /// this stored kojiSlot.
    /// </summary>
    private void OverWriteProgress(int arg) {
        kojiSlot = arg;
        OverWriteDijalog.SetActive(true);
    }

    /// <summary>
    /// Uses kojiSlot from the last OverWriteProgress and leaves the stored slot count unchanged,
    /// because overwriting adds no new slot.
    /// </summary>
    public void OverWrajtuj() {
        vremeCuvanja = VratiFormatiranoVreme();
        if (GameObject.Find("SaveGame") != null) {
            GameObject.Find("SaveGame").SendMessage("Save", kojiSlot);
        }
        OsveziEkran();
    }

    private void SnimiProgress(int arg) {
        kojiSlot = arg;
        
        vremeCuvanja = VratiFormatiranoVreme();
        // The tapped slot number becomes the stored count, so tapping EmptyDugme5 records five
        // used slots.
        PlayerPrefs.SetInt("brojSacuvanihProgresa", kojiSlot);
        
        // The save goes out as a message; if no SaveGame object exists, only the count and the
        // time text change.
        if (GameObject.Find("SaveGame") != null) {
            GameObject.Find("SaveGame").SendMessage("Save", kojiSlot);
        }
        OsveziEkran();
    }

    /// <summary>
    /// Same refresh pass as OnEnable, run after a save so each slot's labels are read again from
    /// PlayerPrefs.
    /// </summary>
    public void OsveziEkran() {
        int brojSlotova = PlayerPrefs.GetInt("brojSacuvanihProgresa");
        for (int i = 0; i <= brojSlotova; i++) {
            PodesiSlotove(i);
        }
    }

    private string vratiImeUredjaja() {
        return SystemInfo.deviceName;
    }
    private string vratiLevel() {
        return Konstante.level.ToString();
    }

    private string vratiBrojKoina() {
        return Konstante.brojKoina.ToString();
    }

    /// <summary>
    /// Builds text from the month name, the day with an English ordinal suffix, a comma, the year,
    /// " @ " and the long time string. Days 11 to 13 are tested before the last-digit rule, so 12
    /// gets "th" while 22 gets "nd".
    /// </summary>
    private string VratiFormatiranoVreme() {
        string vreme = string.Empty;
        // Month runs from 1 to 12, so subtracting one indexes meseci from 0.
        vreme += meseci[System.DateTime.Now.Month - 1];
        vreme += " ";
        int pom = System.DateTime.Now.Day;
        vreme += pom.ToString();
        if (pom >= 11 && pom <= 13) {
            vreme += "th, ";
        } else if ((pom % 10) == 1) {
            vreme += "st, ";
        } else if ((pom % 10) == 2) {
            vreme += "nd, ";
        } else if ((pom % 10) == 3) {
            vreme += "rd, ";
        } else {
            vreme += "th, ";
        }
        vreme += System.DateTime.Now.Year.ToString();
        vreme += " @ ";
        vreme += System.DateTime.Now.ToLongTimeString();
        return vreme;
    }

    private void AnimacijaDugmeta(string arg,int on) {
        if (on == 0) {
            // Remembers the pressed name so the release call clears the Animator flag on the same
            // object.
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        } else {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    string pom = string.Empty;

    private string RaycastFunct2DCamera(Vector3 tach) {
        Ray ray;
        RaycastHit hit;

        // Returns the name of the first collider within 30 units along the HudCamera ray, or an
        // empty string when nothing is hit.
        ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30)) {
            return hit.transform.name;
        } else {
            return string.Empty;
        }
    }
}
