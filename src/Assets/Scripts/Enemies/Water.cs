	using UnityEngine;

public class Water : MonoBehaviour {
	
	float scrollSpeed = 0.3f;
	
	// Use this for initialization
	void Start () {
		
	} 
	
	// Update is called once per frame
	void Update () {
		float offset = Time.time * scrollSpeed; 
		GetComponent<Renderer>().materials[0].SetTextureOffset("_MainTex", new Vector2(offset, 0));
		GetComponent<Renderer>().materials[1].SetTextureOffset("_MainTex", new Vector2(-offset, 0));
	}
}
