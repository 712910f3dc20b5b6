/*
 * Forwards a call to the assigned box so it replays its drop animation.
 */
using UnityEngine;

public class AnimacijaSanta : MonoBehaviour {

	public KutijaKontrola kutija;
	
	public void PaoPoklon(){
		kutija.PoklonPaoNaZemlju (); 
	}
}
