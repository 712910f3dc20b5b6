/*
 * Moves a fired projectile in a straight line at a given angle once KreciSe is called. On trigger
 * contact it settles the outcome through the GamePlay object's kontrolaMajmuni and the
 * EkraniMajmuni object's kontrolaEkrana, then destroys itself when the collider's name matches an
 * edge or a monkey.
 */
using UnityEngine;

[System.Serializable]
public class KretanjeBanana : MonoBehaviour
{
    #region private Fields
    private bool kreni = false;
    private float ugao;
    private kontrolaEkrana upaliEkran;
    private kontrolaMajmuni glavnaKontrola;
    private float Speed = 10.0f;
    #endregion

    #region Start/Update Function
    void Start()
    {
        if (GameObject.Find("EkraniMajmuni") != null)
        {
            upaliEkran = GameObject.Find("EkraniMajmuni").GetComponent<kontrolaEkrana>();
        }
        if (GameObject.Find("GamePlay") != null)
        {
            glavnaKontrola = GameObject.Find("GamePlay").GetComponent<kontrolaMajmuni>();
        }
		// Overrides the field's initial 10, so the projectile travels 8 units per second.
		Speed = 8.0f;
    }

    #endregion
    public void KreciSe(float arg)
    {
        // Angle in degrees; FixedUpdate moves nothing until this sets kreni.
        ugao = arg;
        kreni = true;
    }
    #region SlobodanLet
    void FixedUpdate()
    {
        if (kreni)
        {
			// Converts degrees to radians. Example: 0 moves right only, 90 moves straight up, and
			// 45 moves about 5.66 units per second on each axis, all along the object's local
			// axes.
			transform.Translate(Vector3.right * Speed * Mathf.Cos(0.0174532924F * ugao) * Time.deltaTime);
			transform.Translate(Vector3.up * Speed * Mathf.Sin(0.0174532924F * ugao) * Time.deltaTime);
        }
    }
    #endregion

    #region BananOnTrigger
    void OnTriggerEnter2D(Collider2D collider)
    {
        // Any trigger stops movement; only the names matched below also destroy the projectile.
        kreni = false;
        // Edge hit: without an active bomb it requests screen 1, which kontrolaEkrana's
        // UpaliNoviEkran treats as the end of the game.
        if (collider.gameObject.name.Contains("Granica"))
        {
            if (!kontrolaMajmuni.aktivnaBomba)
            {
                PromasenMajmun();
                UpaliEkran(1);
            }else{
                this.glavnaKontrola.PogodjenaGranicaBombom();
            }

            this.glavnaKontrola.ProveriKojiJeSledeciMetak();
            Destroy(this.gameObject);
        }
        else if (collider.gameObject.name.Contains("MajmunGore") || collider.gameObject.name.Contains("MajmunDole"))
        {
            // A bomb hit both scores the monkey and requests screen 1; shrinking replaces a normal
            // hit only when no bomb is active.
            if (kontrolaMajmuni.aktivnaBomba)
            {
                PogodjenMajmun(collider.gameObject.name);
                UpaliEkran(1);
            }else if (kontrolaMajmuni.aktivnoSmanjivanje){
                SmanjiMajmuna(collider.gameObject.name);
            }else{
                PogodjenMajmun(collider.gameObject.name);
            }

            this.glavnaKontrola.ProveriKojiJeSledeciMetak();
            Destroy(this.gameObject);
        }

    }
    #endregion

    #region private Funkcije
    private void SmanjiMajmuna(string arg)
    {
        this.glavnaKontrola.SmanjiMajmuna(arg);
    }

    private void PogodjenMajmun(string arg)
    {
        this.glavnaKontrola.PogodjenMajmun(arg);
    }

    private void PromasenMajmun()
    {
    }

    private void UpaliEkran(int arg)
    {
        upaliEkran.UpaliNoviEkran(arg);
    }
    #endregion
}
