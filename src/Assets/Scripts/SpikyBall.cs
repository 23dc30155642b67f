	/*
	 * Launches the ball down and to the right with a random spin; hitting the floor shakes the
	 * camera, plays its sound and makes it kinematic, while touching the player costs a life.
	 */
	using UnityEngine;

public class SpikyBall : MonoBehaviour {
	
	public AudioClip spikySound;
	public GameLogic gameLogic;
	
		
	// Use this for initialization
	void Start () {
		// Needs a scene object named GameLogic with a GameLogic component, or this lookup throws.
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		GetComponent<Rigidbody2D>().velocity = new Vector3(4f,-20f);
		transform.Rotate(new Vector3(0,0,Random.Range(0,360)));
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	
	 void OnCollisionEnter2D(Collision2D collision) {
		 Debug.Log("Spiky Collider"+collision.gameObject.tag);
		 if (collision.gameObject.tag.Equals("floor")) {
			
			
			 gameLogic.gameCamera.DoRumble(10,0.15f);
			 gameObject.GetComponent<AudioSource>().PlayOneShot(spikySound);
			 GetComponent<Rigidbody2D>().isKinematic = true;
			 
		 }else if (collision.gameObject.tag.Equals("Player")) {
			GameObject.Find("GameLogic").GetComponent<GameLogic>().character.loseLife();
		 }
		 
		 
	 } 
}
