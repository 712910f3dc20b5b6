/*
 * Steps a tutorial one panel per release: Sredina, then Desno, then Levo, then Tap, after which
 * Kontrola is enabled, this object is disabled and tutWatch is saved. Start applies the saved
 * music setting, on by default, to the audio volume and sets gravity.
 */
using UnityEngine;

public class ObjasnjenjeWatch : MonoBehaviour {

	public GameObject Levo;
	public GameObject Desno;
	public GameObject Sredina;
	public GameObject Kontrola;
	public GameObject Tap;
	private int stanje=0;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1){AudioListener.volume=1;Konstante.muzika=true;}else{AudioListener.volume=0;Konstante.muzika=false;}

		Physics.gravity=new Vector3(0f,-20f,0f);
		// A saved tutWatch skips straight to the Tap step.
		if(PlayerPrefs.HasKey("tutWatch"))
		{
			Sredina.SetActive(false);
			Tap.SetActive(true);
			stanje=3;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (0)) {

			if(stanje==0)
			{Sredina.SetActive(false);
				Desno.SetActive(true);}
			else if(stanje==1)
			{Desno.SetActive(false);
				Levo.SetActive(true);}
			else if(stanje==2)
			{Levo.SetActive(false);
				Tap.SetActive(true);}
			else if(stanje==3)
			{Tap.SetActive(false);
				Kontrola.SetActive(true);
				gameObject.SetActive(false);
				PlayerPrefs.SetString("tutWatch","aa");}

			stanje++;
		}
	}
}
