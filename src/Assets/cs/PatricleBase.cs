/*
 * Short-lived particle. When randomRange is set it gets a random spin, gravity and velocity. After
 * lifeTime seconds it is either destroyed or returned to its owner and deactivated, so a pooled
 * particle can be re-used through Init.
 */
using UnityEngine;

public class PatricleBase : MonoBehaviour {

	public float lifeTime = 2;
	public float lifeTimeElapsed;
	public float speedX ;
	public float speedY = -10 ;

	public float speedXMinRange;
	public float speedXMaxRange;
	public float speedYMinRange;
	public float speedYMaxRange;
	public bool randomRange;

	public Vector3 newPosition;
	public Vector3 newVelocity;

	bool destroyOnComplete = true;

	private Vector2 localInitPos;
	public Transform owner;

	// Use this for initialization
	void Start () {
		if (randomRange) {
			// The integer overload of Random.Range excludes the maximum, so the spin is 4 to 14.
			GetComponent<Rigidbody2D>().angularVelocity = Random.Range (4, 15);
			GetComponent<Rigidbody2D>().gravityScale = 3.0f;
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (speedXMinRange, speedXMaxRange), Random.Range (speedYMinRange, speedYMaxRange));
		}
	}

	public void Init(bool _destroyOnComplete){
		lifeTimeElapsed = 0;
		// Records the spot under the owner before unparenting, so the particle can be put back
		// there later.
		localInitPos = transform.localPosition;
		// Detached so it flies freely instead of following the owner.
		transform.parent = null;
		destroyOnComplete = _destroyOnComplete;

		if (randomRange) {	
			GetComponent<Rigidbody2D>().angularVelocity = Random.Range (4, 15);
			GetComponent<Rigidbody2D>().gravityScale = 3.0f;
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (speedXMinRange, speedXMaxRange), Random.Range (speedYMinRange, speedYMaxRange));
		}
	}

	// Update is called once per frame
	void Update () {
		lifeTimeElapsed += Time.deltaTime;
		if (lifeTimeElapsed > lifeTime) {
			if(destroyOnComplete){
				Destroy(gameObject);
			}else{
				// Without an owner the particle is only deactivated and stays wherever it ended
				// up.
				if(owner){
					transform.parent = owner;
					transform.localPosition = localInitPos;
				}
				gameObject.SetActive(false);
			}
		}
	}
}
