/*
 * Drives the wake-up countdown and diamond cost while the avatar sleeps. The remaining seconds are
 * the missing sleep energy times Konstante.konacnoVremePovecanjaSpavanja, and the cost is one
 * diamond per started 300 seconds. UkljuciTajmer(true) computes both and opens the dialog that
 * matches the diamonds held, then Update counts down each frame until UkljuciTajmer(false).
 */
using UnityEngine;

public class KontrolaTajmeraSpavanje : MonoBehaviour {

	public KontrolaEnergija energije;
	public KontrolaProtokaKrozEkrane kontrolProtoka;
	
	public TextMesh tajmer;
	public TextMesh tajmer2;
	
	public TextMesh brojDijamanataText;
	public TextMesh brojDijamanataText2;
	
	public TextMesh brojDijamanataText3;
	
	private float hour, min, sec; 
	private float vremePunjenjaSec;
	
	private bool ukljuciTajmer;
	
	public GameObject sleepDijalogImasDijamante;

	private bool pauza;
	
	// Use this for initialization
	void Start () {
		pauza = true;
	}
	
	public float VratiVremeSpavanje(){
		return vremePunjenjaSec;
	}

	
	
	private void PodesiTajmerZaSpavacu(){
		float trenutnaEnergija = 100.0f - energije.VratiEnergijuSpavaca();
		
		// E.g. energy 40 leaves 60 missing; with a factor of 30 that is 1800 s, minus the counter,
		// giving 6 diamonds and a display of 30:00.
		vremePunjenjaSec = trenutnaEnergija * Konstante.konacnoVremePovecanjaSpavanja;
		vremePunjenjaSec = vremePunjenjaSec - energije.VratiVrednostBrojacaDokSpava ();
		
		Konstante.brojDijamanataZaBudjenje = Mathf.CeilToInt(vremePunjenjaSec/300.0f);
		
		if(Konstante.spavaAvatar)
		{
			// While asleep the cost never drops below 1, even when no time remains.
			Konstante.brojDijamanataZaBudjenje = Mathf.Clamp (Konstante.brojDijamanataZaBudjenje, 1, 10000000);
		}
		
		if(TutorijalGlavnaScena.tutorijalAktivan)
		{
			Konstante.brojDijamanataZaBudjenje = 12;
		}
	
		
		brojDijamanataText.text = Konstante.brojDijamanataZaBudjenje.ToString ();
		brojDijamanataText2.text = Konstante.brojDijamanataZaBudjenje.ToString ();

		int iSec = Mathf.CeilToInt(vremePunjenjaSec);
		// Integer division happens before the float assignment; 3725 s gives 1, 2 and 5, shown as
		// 01:02:05 because hour is at least 1.
		hour = iSec/3600;
		min = (iSec / 60) % 60;
		sec = iSec % 60;

		if(hour >= 1) {
			tajmer.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
			tajmer2.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
		}else{
			tajmer.text = string.Format("{0:00}:{1:00}", min, sec);
			tajmer2.text = string.Format("{0:00}:{1:00}", min, sec);
		}
		

	}
	
	/// <summary>
	/// Recomputes the cost each frame from current energy alone, without subtracting the sleep
	/// counter as PodesiTajmerZaSpavacu does.
	/// </summary>
	private void PodesavajBrojDijamanta(){
		float trenutnaEnergija = 100.0f - energije.VratiEnergijuSpavaca();
		
		float iznosVremena = trenutnaEnergija * Konstante.konacnoVremePovecanjaSpavanja;
		Konstante.brojDijamanataZaBudjenje = Mathf.CeilToInt(iznosVremena/300.0f);
		
		if(Konstante.spavaAvatar)
		{
			Konstante.brojDijamanataZaBudjenje = Mathf.Clamp (Konstante.brojDijamanataZaBudjenje, 1, 10000000);
		}
		
		if(TutorijalGlavnaScena.tutorijalAktivan)
		{
			Konstante.brojDijamanataZaBudjenje = 12;
		}
		
		brojDijamanataText.text = Konstante.brojDijamanataZaBudjenje.ToString ();
		brojDijamanataText2.text = Konstante.brojDijamanataZaBudjenje.ToString ();
	}
	
	private void TajmerSpavacaSoba(){
		PodesavajBrojDijamanta();
		
		vremePunjenjaSec = vremePunjenjaSec - Time.deltaTime;
		
		int iSec = Mathf.CeilToInt(vremePunjenjaSec);
		hour = iSec/3600;
		min = (iSec / 60) % 60;
		sec = iSec % 60;
		
		if(hour >= 1) {
			tajmer.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
			tajmer2.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
		}else{
			tajmer.text = string.Format("{0:00}:{1:00}", min, sec);
			tajmer2.text = string.Format("{0:00}:{1:00}", min, sec);
		}
	}
	

	public void UkljuciTajmer(bool arg){
		
		if(arg)
		{	
			// The counter is reset only while that dialog object is active, before the time is
			// computed.
			if(sleepDijalogImasDijamante.activeSelf){
				energije.ResetujBrojacZaSpavanje();
			}
			
			PodesiTajmerZaSpavacu();
			
			if(Konstante.brojDijamanata >= Konstante.brojDijamanataZaBudjenje)
			{
				kontrolProtoka.UpaliSleepTajmerDijalogNormal();
			}else{
				kontrolProtoka.UpaliSleepTajmerDijalogBezDijamanta();
			}
		}else{
			kontrolProtoka.UgasiSveDijalogeIzKrpelja();
		}
		
		ukljuciTajmer = arg;
	}

	void Update () {
		if(ukljuciTajmer){
			TajmerSpavacaSoba();
		}
	}
	
	/// <summary>
	/// Update does not run while paused, so resuming recomputes the remaining time from energy
	/// instead of continuing the old countdown; this applies only after Start sets pauza.
	/// </summary>
	void OnApplicationPause (bool paused){
		if(pauza){
			if (!paused) {
		    	PodesiTajmerZaSpavacu();
			}
		}
	}

}
