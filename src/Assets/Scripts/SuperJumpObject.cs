using UnityEngine;

public class SuperJumpObject : MonoBehaviour {
	private bool used;
	private Character character;
	
	// Use this for initialization
	void Start () {
		character = GameObject.Find("Character").GetComponent<Character>();
	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		// Fires once per object, and only for a collider named exactly Character.
		if (used)
			return;
		if (collider.name.Equals("Character")) {
			Debug.Log("SUPER JUMP");
			used = true;
			character.controller.jump(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
