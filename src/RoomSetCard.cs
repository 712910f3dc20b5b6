/*
 * When enabled, fills three icons from three items set in the Inspector. For each item, its type
 * picks a Resources folder, its number names the texture loaded from that folder, and a tint is
 * chosen. Floor, carpet and bedding icons are always tinted. Wall icons are tinted below number 14
 * and tablecloth icons below 15; from those numbers up, they are white. The three items run
 * through identical, independent branches, so a change to one branch must be repeated in the other
 * two.
 */
using UnityEngine;

public class RoomSetCard : MonoBehaviour {

    /// <summary>
    /// The TipItema value chooses which folder path below an item's texture is loaded from.
    /// </summary>
    public enum Soba {dnevna,kuhinja,kupatilo,spavaca}
    public enum TipItema {zid,pod,tepih,posteljina,stoljnjak}

    [Header("Podesavanja")]
    public Soba tipSobe;

    /// <summary>
    /// Serializable, so each Item's type and number can be edited as nested fields in the
    /// Inspector.
    /// </summary>
    [System.Serializable]
    public class Item
    {
        public TipItema tip;
        /// <summary>
        /// Appended to the folder path as the resource name; a wall with number 3 loads
        /// "MenjanjeSoba/ZajednickiPaterniZid/3".
        /// </summary>
        public int redniBroj;
    }

    public Item item1;
    public Item item2;
    public Item item3;    

    [Header("Ikonice")]
    public UnityEngine.UI.RawImage Ikonica1;
    public UnityEngine.UI.RawImage Ikonica2;
    public UnityEngine.UI.RawImage Ikonica3;

    public GameObject[] ikoniceSobe;

    /// <summary>
    /// Paths are relative to a Resources folder and leave out the file extension, as Resources.Load
    /// expects.
    /// </summary>
    private string putanjaZid = "MenjanjeSoba/ZajednickiPaterniZid/";
    private string putanjaPod = "MenjanjeSoba/PaterniPodoviZajednicki/";
    private string putanjaTepih = "MenjanjeSoba/PaterniTepisiZajednicki/";
    private string putanjaPosteljina = "MenjanjeSoba/PaterniPosteljine/";
    private string putanjaStoljnjak = "MenjanjeSoba/PaterniStoljnaci/";

    /// <summary>
    /// Channels 239, 255 and 166 are divided by 255 into the 0 to 1 range; alpha defaults to 1.
    /// </summary>
    private Color boja = new Color(239 / 255f, 1f, 166 / 255f);

    void OnEnable()
    {
        if (item1.tip == TipItema.zid)
        {
            // The "as Texture2D" cast yields null when the asset is missing or is not a texture,
            // which leaves the icon with no texture.
            Ikonica1.texture = Resources.Load(putanjaZid + item1.redniBroj) as Texture2D;

            // Walls numbered 0 to 13 get the tint; 14 and above show in plain white.
            if (item1.redniBroj < 14)
            {
                Ikonica1.color = boja;
            }
            else
            {
                Ikonica1.color = Color.white;
            }
        }
        else if (item1.tip == TipItema.pod)
        {
            Ikonica1.texture = Resources.Load(putanjaPod + item1.redniBroj) as Texture2D;
            Ikonica1.color = boja;
        }
        else if (item1.tip == TipItema.tepih)
        {
            Ikonica1.texture = Resources.Load(putanjaTepih + item1.redniBroj) as Texture2D;
            Ikonica1.color = boja;
        }
        else if (item1.tip == TipItema.posteljina)
        {
            Ikonica1.texture = Resources.Load(putanjaPosteljina + item1.redniBroj) as Texture2D;
            Ikonica1.color = boja;
        }
        else if(item1.tip == TipItema.stoljnjak)
        {
            Ikonica1.texture = Resources.Load(putanjaStoljnjak + item1.redniBroj) as Texture2D;
            // The cutoff for tablecloths is 15, one higher than the cutoff for walls.
            if(item1.redniBroj < 15)
            {
                Ikonica1.color = boja;
            }
            else
            {
                Ikonica1.color = Color.white;
            }
        }

        // Same branches as item1, applied to item2 and Ikonica2.
        if (item2.tip == TipItema.zid)
        {
            Ikonica2.texture = Resources.Load(putanjaZid + item2.redniBroj) as Texture2D;
            if (item2.redniBroj < 14)
            {
                Ikonica2.color = boja;
            }
            else
            {
                Ikonica2.color = Color.white;
            }
        }
        else if (item2.tip == TipItema.pod)
        {
            Ikonica2.texture = Resources.Load(putanjaPod + item2.redniBroj) as Texture2D;
            Ikonica2.color = boja;
        }
        else if (item2.tip == TipItema.tepih)
        {
            Ikonica2.texture = Resources.Load(putanjaTepih + item2.redniBroj) as Texture2D;
            Ikonica2.color = boja;
        }
        else if (item2.tip == TipItema.posteljina)
        {
            Ikonica2.texture = Resources.Load(putanjaPosteljina + item2.redniBroj) as Texture2D;
            Ikonica2.color = boja;
        }
        else if (item2.tip == TipItema.stoljnjak)
        {
            Ikonica2.texture = Resources.Load(putanjaStoljnjak + item2.redniBroj) as Texture2D;
            if (item2.redniBroj < 15)
            {
                Ikonica2.color = boja;
            }
            else
            {
                Ikonica2.color = Color.white;
            }
        }


        // Same branches again, applied to item3 and Ikonica3.
        if (item3.tip == TipItema.zid)
        {
            Ikonica3.texture = Resources.Load(putanjaZid + item3.redniBroj) as Texture2D;
            if (item3.redniBroj < 14)
            {
                Ikonica3.color = boja;
            }
            else
            {
                Ikonica3.color = Color.white;
            }
        }
        else if (item3.tip == TipItema.pod)
        {
            Ikonica3.texture = Resources.Load(putanjaPod + item3.redniBroj) as Texture2D;
            Ikonica3.color = boja;
        }
        else if (item3.tip == TipItema.tepih)
        {
            Ikonica3.texture = Resources.Load(putanjaTepih + item3.redniBroj) as Texture2D;
            Ikonica3.color = boja;
        }
        else if (item3.tip == TipItema.posteljina)
        {
            Ikonica3.texture = Resources.Load(putanjaPosteljina + item3.redniBroj) as Texture2D;
            Ikonica3.color = boja;
        }
        else if (item3.tip == TipItema.stoljnjak)
        {
            Ikonica3.texture = Resources.Load(putanjaStoljnjak + item3.redniBroj) as Texture2D;
            if (item3.redniBroj < 15)
            {
                Ikonica3.color = boja;
            }
            else
            {
                Ikonica3.color = Color.white;
            }
        }
    }

}
