/*
 * When the end screen is enabled after a rewarded video, clears the video flag and shows the
 * double-coins banner. After 0.1 s it adds the shown coin amount once more to the saved total and
 * displays double. Otherwise the banner is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SmashKrajEkranDoubleCoins : MonoBehaviour {
	public GameObject doubleCoins;
	public TextMesh brojKoina;

	void OnEnable(){
		if(Konstante.odgledaoVideoMiniIgre){
			Konstante.odgledaoVideoMiniIgre = false;
			
			doubleCoins.SetActive(true);	
			StartCoroutine(Animacija());
		} else {
			doubleCoins.SetActive(false);
		}
	}
	
	IEnumerator Animacija(){
		yield return new WaitForSeconds (0.1f);
		string pom = brojKoina.text.ToString();
		int pomBroj = int.Parse(pom);
		
		int stariBroj = PlayerPrefs.GetInt("brojKoina");
		
		int noviBroj = stariBroj + pomBroj;
		
		PlayerPrefs.SetInt("brojKoina", noviBroj);
		
		// The multiply is done in float, so text "7" displays as "14". int.Parse above throws on
		// text that is not a whole number.
		brojKoina.text = (pomBroj * 2f).ToString();
	}
}
