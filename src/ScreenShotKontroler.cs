/*
 * Takes one screenshot at a time and saves it as a numbered PNG in the MyVirtualPet folder under
 * persistent data. Slikaj starts the ScreenShot coroutine, which hides the listed buttons, picks a
 * free file name, captures the screen and waits for the file. It then passes the path to a
 * Komunikacija object, restores the buttons, shows the PNG on MaterijalSlike and calls UpaliShare.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.EventSystems;

public class ScreenShotKontroler : MonoBehaviour
{

    public GameObject slika;
    public Material MaterijalSlike;
    public GameObject HudKamera;

    private string putanja;

    /// <summary>
    /// Cleared while a capture runs, so repeated taps start only one coroutine.
    /// </summary>
    private bool mozeSlika = true;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public GameObject[] DugmiciDnevnaZagasenje;

    /// <summary>
    /// Screen width over height, for example 1920/1080 ≈ 1.78; static, so it is shared across
    /// instances.
    /// </summary>
    public static float odnosShareSlika = 0;

    // Use this for initialization
    void Start()
    {
        // Creates the folder that every capture path below writes into.
        if (!Directory.Exists(Application.persistentDataPath + "/MyVirtualPet"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/MyVirtualPet");
        }
    }

    public void Slikaj()
    {
        if (mozeSlika)
        {
            mozeSlika = false;
            StartCoroutine("ScreenShot");
        }
    }

    public void PodesiScaleSlike()
    {
        odnosShareSlika = (float)Screen.width / (float)Screen.height;
        // Keeps the preview quad at the screen's proportions: height 8 and width 8 × ratio, so
        // 1920×1080 gives about 14.2 × 8.
        slika.transform.localScale = new Vector3(8 * odnosShareSlika, 8, 0.1f);
    }

    IEnumerator ScreenShot()
    {
        odnosShareSlika = (float)Screen.width / (float)Screen.height;

        yield return new WaitForEndOfFrame();

        int brojka;

        // The counter persists in PlayerPrefs and starts at 1 on first use. It moves past any
        // existing file, so a stored 3 with Photo04.png already present gives Photo05.png.
        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");
        }
        else { brojka = 0; }

        brojka++;


       

        HudKamera.SetActive(true);
        for (int i = 0; i < DugmiciDnevnaZagasenje.Length; i++)
        {
            if (DugmiciDnevnaZagasenje[i] != null)
            {
                DugmiciDnevnaZagasenje[i].SetActive(false);
            }
        }

        while (File.Exists(Application.persistentDataPath + "/MyVirtualPet/Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;
        }

        PlayerPrefs.SetInt("brojka", brojka);
        // The number is appended without padding, so 12 gives Photo012.png.
        putanja = Application.persistentDataPath + "/MyVirtualPet/Photo0" + brojka.ToString() + ".png";
        yield return new WaitForFixedUpdate();
        Resources.UnloadUnusedAssets();
        if (Screen.width < 800)
        {
            Application.CaptureScreenshot("/MyVirtualPet/Photo0" + brojka.ToString() + ".png", 1);
        }
        else {
            Application.CaptureScreenshot("/MyVirtualPet/Photo0" + brojka.ToString() + ".png", 1);
        }




        // Polls every two frames until the file exists, because the capture is written after the
        // call returns.
        while (!File.Exists(putanja))
        {
            yield return null; yield return null;
        }

        yield return new WaitForSeconds(0.3f);


        string put = string.Empty;
        put = Application.persistentDataPath + "/MyVirtualPet/Photo0" + brojka.ToString() + ".png";



        // Sends the full path to the object named Komunikacija; with no such object this step is
        // skipped.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", put);
            
        }

        HudKamera.SetActive(true);
        for (int i = 0; i < DugmiciDnevnaZagasenje.Length; i++)
        {
            if (DugmiciDnevnaZagasenje[i] != null)
            {
                DugmiciDnevnaZagasenje[i].SetActive(true);
            }
        }

        // LoadImage resizes the 2×2 placeholder texture to the decoded image's size.
        Texture2D tex = null;
        if (File.Exists(put))
        {
            byte[] fileData = File.ReadAllBytes(put);
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData);
            int sirina=tex.width;
            int visina = tex.height;
           slika.transform.localScale = new Vector3(8 * odnosShareSlika, 8, 0.1f);
            MaterijalSlike.mainTexture = tex;
        }

        mozeSlika = true;
        kontrolaProtoka.UpaliShare();
    }

}
