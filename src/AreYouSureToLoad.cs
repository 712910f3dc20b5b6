using UnityEngine;

/// <summary>
/// Confirmation dialog: Yes loads saved progress; Yes, No and x each close the dialog.
/// </summary>
public class AreYouSureToLoad : MonoBehaviour {
    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public LoadGameEkran LoadGameSkripta;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        #region input stafa
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition); // check appropriate ray cast
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezKamera = RaycastFunct2DCamera(Input.mousePosition); // check appropriate ray cast
            // An action fires only when press and release hit the same named object; two misses
            // also match, as empty strings, and do nothing, since no name in KlikNa2DObjekat is
            // empty.
            if (rez2dKamera == rezKamera) //pritisnuto je 2d dugme na kameri
            {
                KlikNa2DObjekat(rezKamera);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
        #endregion

    }

    /// <summary>
    /// on clicking appropriate objects, create action
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        // The click sound plays for any matched release, including ones on objects that are not
        // buttons.
        kojiZvuk.PustiZvuk(0);

        if (imeObjekta == "xDugme")
        {
            gameObject.SetActive(false);
        }
        else if (imeObjekta == "YesDugme")
        {
           // Progress is loaded before the dialog hides itself.
           LoadGameSkripta.UcitajProgress();

           gameObject.SetActive(false);
        }
        else if (imeObjekta == "NoDugme")
        {
            gameObject.SetActive(false);
        }
    }


    #region animacije
    string pom = string.Empty;
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)//na pritisak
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
    #endregion

    #region ray casting
    /// <summary>
    /// vraca sta je na raycast tacki pogodio kamerom levela
    /// </summary>
    /// <param name="tach">na sta je ladjcek 0 za mis</param>
    /// <returns></returns>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Adding 4.71 on z moves the ray's start along the camera's forward direction, and hits
        // are limited to 30 units.
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
    #endregion
}
