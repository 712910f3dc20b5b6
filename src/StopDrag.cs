/*
 * Tells the fridge shop a scroll drag happened, so the following release isn't treated as a click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
 
public class StopDrag : MonoBehaviour, IDragHandler,IEndDragHandler {
 
	public FrizideriSvi frizideri;

 	public void OnDrag(PointerEventData data){
		frizideri.AktivanSlajder(true);
 	}

	public void OnEndDrag(PointerEventData data){
	}
}
