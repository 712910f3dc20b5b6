/*
 * Moves the upper monkey like kretanjeMajmunaDole does, using the shared brzinaMajmunaGore. It
 * also clears kontrolaMajmuni.prviUdario whenever its x is within 0.1 of 0. When StartStopNivo is
 * set, reaching the left boundary waits 0.4–1 s, and then a 10% roll sets the static
 * zastaniStartStop. That flag halts both monkeys for 1.5 s.
 */
using UnityEngine;
using System.Collections;

public class kretanjeMajmunaGore : MonoBehaviour {
	
	public GameObject majmun;

	public bool levo;
	public bool desno = true;
	public static float brzinaMajmunaGore = 1;
	public bool DrugaVarijanta;
	private int smer = 1;
	private bool bombaPogodak;
	private float alpha;
	
	private float korigovanjeBrzine = 1;
	public BoxCollider2D kolMajmun;
	public SpriteRenderer bomba;
	private float pozY;
	private bool stani;
	private bool smanjen;
	
	
	void Awake () {
		pozY = transform.position.y;
	}
	
	void Start () {
		bombaPogodak = false;
		alpha = 0;
		bomba.color = new Color(bomba.color.r,bomba.color.g,bomba.color.b,0);
		if(levo == true && desno == false){
			smer = -1;
		}else if(desno == true && levo == false){
			smer = 1;
		}
	}

	void FixedUpdate () {
		transform.position = new Vector3 (transform.position.x, pozY, 0f); //ne mrdas u Y osi
		if(kontrolaMajmuni.KretanjeMajmuna && !kontrolaMajmuni.krajIgre && !kontrolaMajmuni.pauza && kontrolaMajmuni.gamePlay && stani == false &&  kontrolaMajmuni.zastaniStartStop == false){
			majmun.transform.Translate (Vector3.right * smer * brzinaMajmunaGore * korigovanjeBrzine * Time.deltaTime);
		}
		
		if (kontrolaMajmuni.krajIgre && kontrolaMajmuni.animacijaZaKrajIgre){
			majmun.transform.Translate (Vector3.right * smer * 6f * Time.deltaTime);
		}
		
		// Runs every physics step, so the flag stays cleared the whole time the monkey crosses
		// that narrow band.
		if(transform.gameObject.transform.position.x > -0.1f &&
		transform.gameObject.transform.position.x < 0.1f){
			kontrolaMajmuni.prviUdario = false;
		}
		
		if(bombaPogodak){
			alpha+= Time.deltaTime;
			if(alpha > 1){
				alpha = 1;
			}
			bomba.color = new Color(bomba.color.r,bomba.color.g,bomba.color.b,alpha);
		}
	}
	
	public void PodesiBrzinuGore(string arg){
		if(!DrugaVarijanta){
			if(arg == "smanji"){
				kolMajmun.size = new Vector2(0.9f,0.35f);
				korigovanjeBrzine = 1.1590909f;
				smanjen = true;
			}else{
				kolMajmun.size = new Vector2(1.6f,0.35f);
				korigovanjeBrzine = 1;
				smanjen = false;
			}
		}
	}
	
	public void Stopiraj () {
		if(!DrugaVarijanta){
		stani = true;
		}
	}
	
	public void NastaviKretnju () {
		if(!DrugaVarijanta){
		stani = false;
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider){
		if(collider.gameObject.name.Contains("KolGranicaLevo")){
			smer = 1;
			if(smanjen) korigovanjeBrzine = 1.1590909f;
			// The start-stop check is made only at the left boundary, and only when
			// ProveriKojiJeSledeciMetak has armed StartStopNivo.
			if(kontrolaMajmuni.StartStopNivo)
				StartCoroutine(Zaustavi()); 
		}else if(collider.gameObject.name.Contains("KolGranicaDesno")){
			smer = -1;
			if(smanjen) korigovanjeBrzine = 1.1590909f;
		}
	}
	
	IEnumerator Zaustavi(){
		float rand = Random.Range(0.4f,1f);
		yield return new WaitForSeconds(rand);
		StartStopSistem();
	}
	
	private void StartStopSistem () {
		// Rolls 0–9 out of 0–99 (10%) to stop. Any other roll clears the flag, which also ends a
		// stop that is still running.
		int rand = Random.Range(0,100);
		if(rand < 10){
			// Because the flag is static, both monkey scripts stop moving, not just this one.
			kontrolaMajmuni.zastaniStartStop = true;
			StartCoroutine(NastaviKretanje());
		}else{
			kontrolaMajmuni.zastaniStartStop = false;
		}
	}
	
	private IEnumerator NastaviKretanje () {
		yield return new WaitForSeconds(1.5f);
		kontrolaMajmuni.zastaniStartStop = false;
	}
}
