using UnityEngine;

public class SortMeshLayer : MonoBehaviour {
	
	public int sortingOrder = 0;
    public string sortLayer = "foreground";
	// Use this for initialization
	void Start () {
		// Requires a MeshRenderer on the same object; the values are applied only once, at Start.
		GetComponent<MeshRenderer>().sortingLayerName = sortLayer;
		GetComponent<MeshRenderer>().sortingOrder = sortingOrder;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
