/*
 * Moves one monkey left and right between boundary triggers, checking kontrolaMajmuni's static
 * flags every physics step. Its speed is the shared static brzinaMajmunaDole times a local
 * correction that is raised while the monkey is shrunk. When DrugaVarijanta is set,
 * PodesiBrzinuDole, Stopiraj and NastaviKretnju do nothing. After game over, once the end
 * animation flag is set, it moves at a fixed 6 units/s in its current direction.
 */
using UnityEngine;

public class kretanjeMajmunaDole : MonoBehaviour {
	
	public GameObject majmun;
	
	public bool levo;
	public bool desno = true;
	public static float brzinaMajmunaDole = 1;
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
		// If levo and desno are both set or both clear, smer keeps its initial 1.
		if(levo == true && desno == false){
			smer = -1;
		}else if(desno == true && levo == false){
			smer = 1;
		}
	}
	
	void FixedUpdate () {
		// Pins this object's y to its height at Awake and its z to 0 every step, while the
		// translation below moves majmun.
		transform.position = new Vector3 (transform.position.x, pozY, 0f); //ne mrdas u Y osi
		if(kontrolaMajmuni.KretanjeMajmuna && !kontrolaMajmuni.krajIgre && !kontrolaMajmuni.pauza && kontrolaMajmuni.gamePlay && stani == false &&  kontrolaMajmuni.zastaniStartStop == false){
			majmun.transform.Translate (Vector3.right * smer * brzinaMajmunaDole * korigovanjeBrzine * Time.deltaTime);
		}
		
		if(kontrolaMajmuni.krajIgre && kontrolaMajmuni.animacijaZaKrajIgre){
			majmun.transform.Translate (Vector3.right * smer * 6f * Time.deltaTime);
		}
		
		
		if(bombaPogodak){
			alpha+= Time.deltaTime;
			if(alpha > 1){
				alpha = 1;
			}
			bomba.color = new Color(bomba.color.r,bomba.color.g,bomba.color.b,alpha);
		}
	}
	
	public void PodesiBrzinuDole(string arg){
		if(!DrugaVarijanta){
			if(arg == "smanji"){
				// Shrinking narrows the collider from 1.6 to 0.9 wide and raises the speed factor
				// above 1; the other branch restores both.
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
	
	/// <summary>
	/// Boundaries are matched by name substring: the left one sends the monkey right (+1) and the
	/// right one sends it left (−1).
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider){
		if(collider.gameObject.name.Contains("KolGranicaLevo")){
			smer = 1;
			if(smanjen) korigovanjeBrzine = 1.1590909f;
		}else if(collider.gameObject.name.Contains("KolGranicaDesno")){
			smer = -1;
			if(smanjen) korigovanjeBrzine = 1.1590909f;
		}
	}

}
