/*
 * On Start, moves this object's Renderer to the sorting layer and order set in the Inspector.
 */
using UnityEngine;

public class LayerForParticle : MonoBehaviour
{

    public string layer;
    public int red_broj;

    // Use this for initialization
    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = layer;
        GetComponent<Renderer>().sortingOrder = red_broj;
    }

}
