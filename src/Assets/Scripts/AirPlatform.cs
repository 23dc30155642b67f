using UnityEngine;

public class AirPlatform : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Makes the collider a trigger, so it reports overlaps instead of blocking bodies.
	/// </summary>
	void Deactive()
	{
		tag = "airplatform";
		GetComponent<Collider2D>().isTrigger = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
