/*
 * A rolling candy hazard that stays kinematic at its start position until a camera first sees it,
 * then falls with gravity scale 3.5 while being driven left and spun each frame. Touching the
 * player costs a life unless the character is attacking; the ball then explodes, hides and
 * releases its particles. Striking another CandyBall sends it rolling right instead. ResetValues
 * puts it back in the waiting state.
 */
using UnityEngine;
using System.Collections.Generic;

public class CandyBall : MonoBehaviour {

	private bool isActive = false;

	public Vector2 initPos;

	public Character character;
	public List<PatricleBase> particles;
	public Transform explotionPrefab;
	public AudioClip destroyedSound;
	public Transform explotionPos;

	// Use this for initialization
	void Start () {
		character = GameObject.Find("Character").GetComponent<Character>();
		GetComponent<Rigidbody2D>().gravityScale = 3.5f;
		GetComponent<Rigidbody2D>().isKinematic = true;
		initPos = transform.position;
	}

	public void CreateExplotion(){
		
		// Without a prefab nothing happens, including the destroyed sound.
		if (!explotionPrefab){
			return;
		}	
		Vector3 pos = explotionPos.position;
		pos.z = -1;
		Transform explotion = Instantiate(explotionPrefab,pos,Quaternion.identity)as Transform;
		explotion.localScale = explotionPos.localScale;
		explotion.parent = null;
		if(destroyedSound){
			gameObject.GetComponent<AudioSource>().playOnAwake = false;
			gameObject.GetComponent<AudioSource>().clip = destroyedSound;
			gameObject.GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Becoming visible is what releases the ball: physics turns on with a small downward push of
	/// 2.
	/// </summary>
	void OnBecameVisible() {
		isActive = true;
		GetComponent<Rigidbody2D> ().isKinematic = false;
		GetComponent<Rigidbody2D>().velocity = new Vector2 (0, -2);
	}

	private void DropParticles(){
		for (int i = 0; i < particles.Count; i++) {
			particles[i].gameObject.SetActive (true);
			particles[i].Init(false);
		}
	}

	// Update is called once per frame
	void Update () {
		// Only x is forced each frame, to -10, so gravity still governs the fall.
		if (isActive) {
			GetComponent<Rigidbody2D>().velocity = new Vector2 (-10, GetComponent<Rigidbody2D>().velocity.y);
			GetComponent<Rigidbody2D>().angularVelocity = 350;	
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.collider.tag.Equals ("Player")) {
			isActive = false;
			if(!character.onAttack){
				character.loseLife();
			}
			CreateExplotion();
			GetComponent<Collider2D>().enabled = false;
			GetComponent<Renderer> ().enabled = false;
			DropParticles();
		}else{
			// Clearing isActive stops Update from forcing the leftward speed, so the rightward
			// push of 10 and the reverse spin are set once and physics carries on from there.
			if(collision.collider.name.Equals("CandyBall")){
				isActive = false;
				GetComponent<Rigidbody2D>().angularVelocity = -350;
				GetComponent<Rigidbody2D>().velocity = new Vector2 (10, GetComponent<Rigidbody2D>().velocity.y);
			}
		}
	}

	void ResetValues(){
		GetComponent<Collider2D>().enabled = true;
		GetComponent<Renderer> ().enabled = true;
		isActive = false;
		transform.position = initPos;
		GetComponent<Rigidbody2D> ().isKinematic = true;
	}

	void Deactive(){
		ResetValues ();
	}
}
