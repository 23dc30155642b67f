/*
 * A platform that sinks while the character's landing trigger overlaps it and is held still
 * otherwise.
 */
using UnityEngine;

public class FloatingPlatform : MonoBehaviour {

	bool characterIsLanded = false;

	float maxDownMove = -10;

	Vector2 maxVelocity = new Vector2 (0,-2);

	Vector2 initPos = new Vector2 (0,0);

	// Use this for initialization
	void Start () {

		initPos = transform.position;
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.name.Equals ("LandedTrigger")) {
			characterIsLanded = true;
		}
	}

	void OnTriggerExit2D(Collider2D collider)
	{
		if (collider.name.Equals ("LandedTrigger")) {
			characterIsLanded = false;
		}
	}


	void Update () {
	
		if (characterIsLanded) {
			// Caps downward speed at 2: a velocity y of -3 is reset to (0,-2), while -1 is left
			// alone.
			if(GetComponent<Rigidbody2D>().velocity.y < maxVelocity.y){
				GetComponent<Rigidbody2D>().velocity = maxVelocity;
			}
		} else {
			GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
		}
	}
}
