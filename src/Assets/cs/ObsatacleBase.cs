/*
 * A destructible obstacle that, once told to destroy itself, optionally spawns an explosion and
 * flings its particle pieces loose. It then either removes itself at once, or strips its collider,
 * renderer and rigidbody and plays a destroyed sound, deleting the object in Update once that
 * sound ends. Start caches the character and hides the particle pieces so they appear only on
 * destruction.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObsatacleBase : MonoBehaviour {

	public Character character;
	public bool isDangerous = false;
	public Transform explotionPrefab;
	public AudioClip destroyedSound;
	private int totalParticles = 0;
	internal bool used;
	public Texture initTexture;
	public Texture destroyedTexture;
	public Sprite sprite;
	public List<Transform> particlesPrefabList = new List<Transform> ();
	public bool isDestroyable = true;
	public bool showExplotion = true;

	// Use this for initialization
	void Start () {
		character = GameObject.Find("Character").GetComponent<Character>();
		// The particle count is fixed here, so pieces added to the list later are neither hidden
		// nor launched.
		totalParticles = particlesPrefabList.Count;
		SetParticlesInactive();
	}

	void SetParticlesInactive(){

		for (int i = 0; i < totalParticles; i++) {
			particlesPrefabList[i].gameObject.SetActive(false);
		}
	}

	internal void DestroyThisObject (){
		
		used = true;
		if (showExplotion) {
			CreateExplotion ();
		}
		ShowParticles ();

		if (destroyedSound) 
		{
			// Components are removed instead of the whole object so the AudioSource survives to
			// play the sound; Update finishes the cleanup.
			Destroy(gameObject.GetComponent<Collider2D>());
			Destroy(gameObject.GetComponent<Renderer>());
			Destroy(gameObject.GetComponent<Rigidbody2D>());

			gameObject.GetComponent<AudioSource>().clip = destroyedSound;
			gameObject.GetComponent<AudioSource>().Play();
		
		} else {
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (used) {
			return;
		}
	}

	public virtual void SetStateDestroy(){

	}

	public virtual void SetInitState(){
		
	}

	void OnCollisionStay2D(Collision2D collision){
		if (used) {
			return;
		}
	}

	void ShowParticles(){
		if (totalParticles > 0) {
			for (int i = 0; i < totalParticles; i++) {
				particlesPrefabList[i].gameObject.SetActive(true);
				particlesPrefabList[i].parent = null;
				particlesPrefabList[i].gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				particlesPrefabList[i].gameObject.GetComponent<Rigidbody2D>().fixedAngle = false;
				// Integer Random.Range excludes its max, so x falls in 2..19 and y in 10..34.
				particlesPrefabList[i].gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(2,20),5+Random.Range(5,30));
				particlesPrefabList[i].gameObject.GetComponent<Rigidbody2D>().angularVelocity = 70;
			}
		}
	}

	public void CreateExplotion(){
		
		if (!explotionPrefab){
			return;
		}	

		Vector3 pos = transform.position;
		pos.z = -1;

		Transform explotion = Instantiate(explotionPrefab,pos,Quaternion.identity)as Transform;
		explotion.transform.localScale = new Vector3(2,2,2);
		explotion.parent = null;

	}


	// Update is called once per frame
	void Update () {
		if (used && !GetComponent<AudioSource> ().isPlaying) {
			Destroy(gameObject);
		}
	}
}
