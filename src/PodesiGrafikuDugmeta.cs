/*
 * On start, lays out a button group for the screen's width-to-height ratio. Each element's x
 * position, and for some its x scale, comes from a linear formula of that ratio, while y and z are
 * kept. Only after this layout does it set the Animator bool prikaziMisijeDugme to true.
 */
using UnityEngine;

public class PodesiGrafikuDugmeta : MonoBehaviour {

    public GameObject[] desnoElementiPoz;
    public GameObject dugmeDesno;
    public GameObject DesnoNagrada;
    public GameObject pozadinaPoz;
    public GameObject pozadinaPoz2;

    public GameObject SredinaGore;
    public GameObject SredinaDole;

	// Use this for initialization
	void Start ()
    {
        // The casts avoid integer division; without them, 1920 / 1080 would give 1 instead of
        // 1.7778.
        float odnosEkrana = (float)Screen.width / (float)Screen.height;

        

        // Every element in desnoElementiPoz gets this same x; at 16:9 it is 142.2 * 1.7778 -
        // 125.716, about 127.08.
        float xDesneStrane = 142.2f*odnosEkrana - 125.716f;

        for (int i = 0; i < desnoElementiPoz.Length; i++)
        {
            desnoElementiPoz[i].transform.localPosition = new Vector3(xDesneStrane, desnoElementiPoz[i].transform.localPosition.y, desnoElementiPoz[i].transform.localPosition.z);
        }

        // At 16:9 the button's x comes to about 109.10.
        float xDugmeta = 135.06667f*odnosEkrana - 131.01866f;
        dugmeDesno.transform.localPosition = new Vector3(xDugmeta, dugmeDesno.transform.localPosition.y, dugmeDesno.transform.localPosition.z);

        // At 16:9 the reward element's x comes to about 66.77.
        float xDugmetaNagrade = 149.11111f*odnosEkrana - 198.31778f;

        DesnoNagrada.transform.localPosition = new Vector3(xDugmetaNagrade, DesnoNagrada.transform.localPosition.y, DesnoNagrada.transform.localPosition.z);





        // Both backgrounds share one position and one scale; at 16:9 the x is about 31.85 and the
        // x scale is 14 * 1.7778 - 6, about 18.89.
        float xPozadinePoze = 71.00659f*odnosEkrana - 94.38174f;
        float xScalePozadinePoze = 14f * odnosEkrana - 6f;

        pozadinaPoz.transform.localPosition = new Vector3(xPozadinePoze, pozadinaPoz.transform.localPosition.y, pozadinaPoz.transform.localPosition.z);
        pozadinaPoz.transform.localScale = new Vector3(xScalePozadinePoze, pozadinaPoz.transform.localScale.y, pozadinaPoz.transform.localScale.z);

        pozadinaPoz2.transform.localPosition = new Vector3(xPozadinePoze, pozadinaPoz2.transform.localPosition.y, pozadinaPoz2.transform.localPosition.z);
        pozadinaPoz2.transform.localScale = new Vector3(xScalePozadinePoze, pozadinaPoz2.transform.localScale.y, pozadinaPoz2.transform.localScale.z);





        // At 16:9 the x is about 31.84 and the x scale is about 4.11, applied to both the top and
        // bottom pieces.
        float xSredina = 70.90081f*odnosEkrana - 94.203445f;
        float scaleSredina = 3.1628022f * odnosEkrana - 1.5097879f;

        SredinaGore.transform.localPosition = new Vector3(xSredina, SredinaGore.transform.localPosition.y, SredinaGore.transform.localPosition.z);
        SredinaGore.transform.localScale = new Vector3(scaleSredina, SredinaGore.transform.localScale.y, SredinaGore.transform.localScale.z);

        SredinaDole.transform.localPosition = new Vector3(xSredina, SredinaDole.transform.localPosition.y, SredinaDole.transform.localPosition.z);
        SredinaDole.transform.localScale = new Vector3(scaleSredina, SredinaDole.transform.localScale.y, SredinaDole.transform.localScale.z);



        // Needs an Animator on this same GameObject; without one, GetComponent returns null and
        // this line throws.
        this.gameObject.GetComponent<Animator>().SetBool("prikaziMisijeDugme", true);
    }
	
	
}
