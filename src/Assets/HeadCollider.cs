using UnityEngine;

/// <summary>
/// Holds a Character reference. Its trigger handler does nothing.
/// </summary>
public class HeadCollider : MonoBehaviour {

	public Character character;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D collider)
	{

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
