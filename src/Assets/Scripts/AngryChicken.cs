/*
 * Pushes the object left every frame and gives it an upward hop of 20 once per second, with a
 * random start phase so several copies don't hop together; it destroys itself on touching an
 * object tagged "leftLimitTrigger", whether as a trigger or as a collision.
 */
using UnityEngine;

public class AngryChicken : MonoBehaviour {
	private float jumpTimeElapsed;
	private float timeToJump = 1f;
	// Use this for initialization
	void Start () {
		// Starts the timer at a random fraction (0 to 0.99) of timeToJump, e.g. a roll of 37 gives
		// 0.37 s, so the first hop comes 0.63 s later.
		jumpTimeElapsed = Random.Range(0, 100)*0.01f*timeToJump;
		GetComponent<Rigidbody2D>().gravityScale = 3;
	}
	
	// Update is called once per frame
	void Update () {
		jumpTimeElapsed += Time.deltaTime;
		if (jumpTimeElapsed>timeToJump){
			jumpTimeElapsed = 0;
			// Horizontal speed is scaled by frame time: at 60 fps this is about -800 * 0.0167 ≈
			// -13.3.
			GetComponent<Rigidbody2D>().velocity = new Vector2(-800*Time.deltaTime, 20);
		}
		else{
			GetComponent<Rigidbody2D>().velocity = new Vector2(-800*Time.deltaTime, GetComponent<Rigidbody2D>().velocity.y);
		}
	}
	

	
	void OnTriggerEnter2D(Collider2D collider) {
		if(collider.tag.Equals("leftLimitTrigger")){
			Destroy(this.gameObject);
			Debug.Log("BORRAR OBJETO");
		}
			
	}
	
	void OnCollisionEnter2D(Collision2D collision) {
		Debug.Log (collision.collider.tag);
		if(collision.collider.tag.Equals("leftLimitTrigger")){
			Destroy(this.gameObject);
			Debug.Log("BORRAR OBJETO");
		}
		
	}
}
