/*
 * Runs a dialog that shows the pet's name and birth date from PlayerPrefs and lets the player
 * rename it with the on-screen keyboard. OnEnable plays a sound, opens the dialog animation and
 * fills the texts. Update pairs a mouse press with its release on the object hit by a raycast from
 * HudCamera, animates that button and sends the click to KlikNa2DObjekat. While a keyboard exists,
 * Update copies its text into the labels and PlayerPrefs each frame. zatvoriDijalog closes the
 * dialog and blocks clicks. OnDisable hides the keyboard and restores a default if the name is
 * empty.
 */
using UnityEngine;

public class LevelInfoEkran : MonoBehaviour
{
    public Camera HudCamera;
    private string rez2dKamera;

    private TouchScreenKeyboard keyboard;

    public TextMesh ime_karaktera_tekst;
    /// <summary>
    /// Second copy of the name text; it is always set to the same string as ime_karaktera_tekst.
    /// </summary>
    public TextMesh ime_karaktera_tekst_iza;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaZvuka kojiZvuk;
    public xmlParser xmlParser;

    public Animator animator;
    public AnimationClip clip;

    /// <summary>
    /// Set when closing starts; it blocks clicks and a second close until OnEnable clears it.
    /// </summary>
    bool blokirajKlik;
    private string ime_kar = " ";
    private string temp = string.Empty;
    /// <summary>
    /// Name of the last pressed object; AnimacijaDugmeta stores it on press and reads it on
    /// release.
    /// </summary>
    string pom = string.Empty;


    public TextMesh textRodjenjePande;
    public TextMesh textRodjenjePandeIza;

    string date;
    bool upaljenaTastatura = false;

    void Start()
    {
    }


    /// <summary>
    /// Closes only once: clears the animator bool, waits half the clip's length, then asks
    /// kontrolaProtoka to show the previous room. For a 1 s clip, the room switch comes 0.5 s after
    /// the close starts.
    /// </summary>
    private System.Collections.IEnumerator zatvoriDijalog()
    {
        if (!blokirajKlik)
        {
            blokirajKlik = true;
            animator.SetBool("openDijalog", false);
            yield return new WaitForSeconds(clip.length / 2);
            kontrolaProtoka.UpaliPrethodnuSobu();
        }
    }

    private void OnDisable()
    {
        // The default applies only when the key is missing, so an explicitly stored empty name
        // still reads as "" and is caught below.
        string str = PlayerPrefs.GetString("imeLjubimca", "Bobbie");

        //Provera da li je string ime prazan
        if(str.Length == 0)
        {
            PlayerPrefs.SetString("imeLjubimca", "Bobbie");
        }

        // keyboard stays null until the player opens it, so this check guards a close that happens
        // before any rename.
        if (keyboard != null && keyboard.active)
        {
            UgasiTastaturu();
        }
    }

    public void UgasiTastaturu()
    {
        keyboard.active = false;

    }

    void OnEnable()
    {
        kojiZvuk.PustiZvuk(14);

        // Reset here because a previous close left it true.
        blokirajKlik = false;
   
        animator.SetBool("openDijalog", true);

        ime_kar = PlayerPrefs.GetString("imeLjubimca", "Bobbie");
        ime_karaktera_tekst.text = ime_kar;
        ime_karaktera_tekst_iza.text = ime_kar;

        // Localized label from text entry 277, used as the prefix of the birth-date line.
        date = xmlParser.VratiMiTekst(277);

        PodesiTekstRodjenjeLjubimca();
    }

    void PodesiTekstRodjenjeLjubimca()
    {
        // Both labels get identical text; with label L and no saved date this gives "L:
        // 14.11.2016.".
        textRodjenjePande.text = date + ": " + PlayerPrefs.GetString("datumRodjenja", "14.11.2016.");
        textRodjenjePandeIza.text = date + ": " + PlayerPrefs.GetString("datumRodjenja", "14.11.2016.");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With Konstante.Chartboost set, Escape only sends SkloniChartboost to the
            // Komunikacija object (if it exists) and does not close the dialog.
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                StartCoroutine("zatvoriDijalog");
            }

        }
        // A press only records the hit object's name and plays its pressed animation; nothing is
        // clicked yet.
        if (Input.GetMouseButtonDown(0) && !blokirajKlik)
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0) && !blokirajKlik)
        {
            string pom2 = RaycastFunct2DCamera(Input.mousePosition);
            // A click fires only when the release hits the same object as the press, so dragging
            // off a button cancels it. A press and a release over nothing both give an empty
            // string, which matches no button.
            if (rez2dKamera == pom2)
            {
                KlikNa2DObjekat(pom2);
            }

            // Always releases the button stored at press time, whatever object is under the
            // pointer now.
            AnimacijaDugmeta(rez2dKamera, 1);
        }

        // The following block of code is only for touch devices
        if (TouchScreenKeyboard.isSupported && keyboard!=null)
        {
            // Accepts 1 to 13 characters. Empty or longer text is not copied, so the labels and
            // PlayerPrefs keep the last accepted name.
            if (keyboard.text.Length < 14 && keyboard.text.Length != 0)
            {
                temp = keyboard.text;
                ime_karaktera_tekst.text = temp;
                ime_karaktera_tekst_iza.text = temp;
                PlayerPrefs.SetString("imeLjubimca", ime_karaktera_tekst.text);
            }


        }
    }



    /// <summary>
    /// Opens the keyboard filled with the saved name; this local pom is separate from the pom field
    /// used for button animation.
    /// </summary>
    void UpaliTastaturu()
    {
        string pom = PlayerPrefs.GetString("imeLjubimca", "Bobbie");

        // Hides the keyboard's own input field, so typed text shows only in the name labels that
        // Update refreshes.
        TouchScreenKeyboard.hideInput = true;
        keyboard = TouchScreenKeyboard.Open(pom, TouchScreenKeyboardType.Default, false, false, false, true);

        
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        //Check what GameObject was clicked and react acordingly
        if (imeObjekta == "xDugmeLevelInfo")
        {
            kojiZvuk.PustiZvuk(0);
            StartCoroutine("zatvoriDijalog");
            // Sound 15 plays after StartCoroutine has already run the coroutine up to its wait.
            kojiZvuk.PustiZvuk(15);
        }
        else if (imeObjekta == "IzaberiImeDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // On platforms without a touch keyboard, the rename button only plays its sound.
            if (TouchScreenKeyboard.isSupported)
            {
                UpaliTastaturu();
            }

        }
    }
    /// <summary>
    /// on == 0 presses the named button's animator. Any other value releases the button stored in
    /// pom and ignores arg.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {

                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);

            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    /// <summary>
    /// Raycasts with 3D physics from HudCamera through the screen point, up to 30 units. Returns
    /// the hit transform's name, or an empty string, so targets need 3D colliders.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }


}
