using UnityEngine;

public class ParticlesSortLayer : MonoBehaviour {
	
	public int sortingOrder = 0;
    public string sortLayer = "Foreground";
	// Use this for initialization
	void Start () {
		// Sorting is applied once at Start, so changing these fields afterwards has no effect.
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = sortLayer;
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = sortingOrder;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
