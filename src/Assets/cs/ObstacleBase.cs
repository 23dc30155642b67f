/*
 * A reusable destructible obstacle. InitObstacle prepares audio sources, records the box
 * collider's starting size and offset, puts the sprite on the front sorting layer and hides the
 * particle pieces. DestroyObstacle, called directly or on a player touch when oneTouchOneDestroy
 * is set, awards points once and swaps to the destroyed sprite with an explosion and an optional
 * collider resize. SetInitState, reached through ResetValues, reverses that. DestroyThisObject is
 * a separate, permanent path that removes the collider, renderer and rigidbody and flings the
 * particle pieces.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstacleBase : MonoBehaviour {

	public Character character;
	public Transform explotionPrefab;
	public AudioClip destroyedSound;
	public AudioClip destroyedSound2;
	public AudioSource audio2;
	private int totalParticles = 0;
	internal bool used;

	public Sprite initSprite;
	public Sprite destroyedSprite;
	public SpriteRenderer spriteRenderer;
	public Transform explotionPos;

	public bool oneTouchOneDestroy;
	public bool changeSizeOnDestroy;

	public List<Transform> particlesPrefabList = new List<Transform> ();

	public bool isDestroyable = true;
	public bool showExplotion = true;

	public int pointsOnDestroy = 100;
	public Vector2 initColliderSize = new Vector2 ();
	public Vector2 initColliderCenter = new Vector2 ();

	public Vector2 destroyedColliderSize = new Vector2 ();
	public Vector2 destroyedColliderCenter = new Vector2 ();



	// Use this for initialization
	void Start () {
		InitObstacle ();
	}

	public void InitObstacle(){
		if (destroyedSound) {
			// The first source gets its clip only when played. The second, audio2, holds
			// destroyedSound2 ready and is played explicitly.
			gameObject.AddComponent<AudioSource>();
		}
		if (destroyedSound2) {
			audio2 = gameObject.AddComponent<AudioSource>();
			audio2.playOnAwake = false;
			audio2.clip = destroyedSound2;	
		}
		// Saved so SetInitState can undo a destroyed-state resize.
		initColliderSize = gameObject.GetComponent<BoxCollider2D>().size;
		initColliderCenter = gameObject.GetComponent<BoxCollider2D>().offset;
		spriteRenderer = gameObject.GetComponent < SpriteRenderer>();
		if(spriteRenderer){
			spriteRenderer.sortingLayerName = "FrontLayer";
			spriteRenderer.sortingOrder = 0;
		}
		character = GameObject.Find("Character").GetComponent<Character>();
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
			Destroy(gameObject.GetComponent<Collider2D>());
			Destroy(gameObject.GetComponent<Renderer>());
			Destroy(gameObject.GetComponent<Rigidbody2D>());

			gameObject.GetComponent<AudioSource>().clip = destroyedSound;
			gameObject.GetComponent<AudioSource>().Play();
		
			if(destroyedSound2){
				audio2.Play();
			}

		}
	}

	public void DestroyObstacle(bool setAsTrigger = false){
		if (used) {
			return;
		}
		// Set even when the obstacle is not destroyable, so any later call does nothing until
		// SetInitState clears it.
		used = true;

		if(isDestroyable){
			// Score is added only here, so the used guard keeps each destruction to one award.
			character.gameLogic.AddScore(pointsOnDestroy,true,transform.position);
			if(setAsTrigger){
				// With setAsTrigger the box collider is switched off so it stops blocking.
				GetComponent<Collider2D>().isTrigger=true;
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
			}
			SetStateDestroy();
		}

	}

	void OnCollisionEnter2D(Collision2D collision){
		if (!oneTouchOneDestroy) {
			return;
		}
		if (collision.collider.tag.Equals ("Player")) {
			DestroyObstacle();
		}
	}

	public virtual void SetStateDestroy(){
		// Requires the spriteRenderer cached by InitObstacle; the explosion call here also plays
		// the destroyed sounds.
		spriteRenderer.sprite = destroyedSprite;
		CreateExplotion ();

		if(changeSizeOnDestroy){
			gameObject.GetComponent<BoxCollider2D>().size =  destroyedColliderSize;
			gameObject.GetComponent<BoxCollider2D>().offset = destroyedColliderCenter;
		}
	}

	public virtual void SetInitState(){
		// Only a used obstacle is restored; a fresh one returns untouched.
		if(!used){
			return;
		}
		used = false;
		// With no initSprite the destroyed sprite stays shown.
		if (initSprite) {
			spriteRenderer.sprite = initSprite;
		}
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
		gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
		gameObject.GetComponent<BoxCollider2D>().size = initColliderSize;
		gameObject.GetComponent<BoxCollider2D>().offset = initColliderCenter;
	}

	void ShowParticles(){
		if (totalParticles > 0) {
			for (int i = 0; i < totalParticles; i++) {
				particlesPrefabList[i].gameObject.SetActive(true);
				particlesPrefabList[i].parent = null;
				particlesPrefabList[i].gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				particlesPrefabList[i].gameObject.GetComponent<Rigidbody2D>().fixedAngle = false;
				// Integer Random.Range excludes its max: x lands in 2..19, y in 10..34.
				particlesPrefabList[i].gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(2,20),5+Random.Range(5,30));
				particlesPrefabList[i].gameObject.GetComponent<Rigidbody2D>().angularVelocity = 70;
			}
		}
	}

	public void CreateExplotion(){
		
		// Without an explosion prefab the destroyed sounds are skipped too.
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
		if(destroyedSound2){
			audio2.Play();
		}
	}

	void SetTrigger(){
		GetComponent<Collider2D>().isTrigger=true;
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
	}

	public virtual void ResetValues()
	{
		SetInitState ();
	}

	void Deactive(){
		ResetValues ();
	}

}
