/*
 * Works like ArrowBase: it has the same fields, the same 4-second limit, the same hit handling and
 * the same sticking. The difference is that Start sets up the GameLogic link, the hit sound and
 * the angle buffer without first turning the arrow toward its launch velocity, so the arrow first
 * points along its flight on the first FixedUpdate. The methods here reuse ArrowBase's names, so
 * these versions are the ones used for this type.
 */
using UnityEngine;

public class BombArrow : ArrowBase {

	// Use this for initialization
	void Start () {
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		_lastAngsBeforeCollide = new Quaternion[2];
		
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.volume = 0.8f;
		
		AudioClip audioClip = (AudioClip)Resources.Load("Sounds/arrowHit0");
		
		audioSource.clip = audioClip;
	}

	/// <summary>
	/// Same 4-second limit as ArrowBase: after that, or after a collision, the arrow stops turning.
	/// </summary>
	void FixedUpdate () {
		_timeElapsed += Time.deltaTime;
		if (_timeElapsed > 4)
		{
			_used = true;
		}
		
		if (_used)
			return;
		
		Quaternion velocityRotation = Quaternion.LookRotation(GetComponent<Rigidbody2D>().velocity);
		
		velocityRotation.x = 0;
		velocityRotation.y = 0;
		
		_lastAngsBeforeCollide[1] = velocityRotation;
		
		transform.rotation = velocityRotation;
		
	}
	
	/// <summary>
	/// Trigger contacts damage the target but leave _used unset, so the arrow keeps flying through.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider) {
        if (collider.gameObject.tag.Equals("destroyable")) {
			DestroyableBase destroyable = collider.gameObject.GetComponent("DestroyableBase") as DestroyableBase;
			destroyable.Damage(_damage);
			gameLogic.gameCamera.DoRumble(10,0.15f);
			if (arrowHitPrefab)
				CreateHitEffect(transform.position);
        }

    }
	
	public void CreateHitEffect(Vector3 positionCol)
	{
		positionCol.z = -1;
		Transform explotionObj = Instantiate(arrowHitPrefab, positionCol, Quaternion.identity) as Transform;
		explotionObj.parent = null;
	}
	
	/// <summary>
	/// Only the first solid collision counts; _used is set below and checked here.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision) {
        if (_used)
            return;
        if (collision.gameObject.tag.Equals("floor"))
        {
			if (arrowHitPrefab)
				CreateHitEffect(new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y, 0));
		} 
        else if (collision.gameObject.tag.Equals("destroyable"))
        {
			DestroyableBase destroyable = collision.gameObject.GetComponent("DestroyableBase") as DestroyableBase;
			destroyable.Damage(_damage);
			if (arrowHitPrefab)
				CreateHitEffect(new Vector3(collision.contacts[0].point.x, collision.contacts[0].point.y, 0));
        }
		
		// Rumble, sticking and sound happen for any tag, not just floor or "destroyable".
		gameLogic.gameCamera.DoRumble(10,0.15f);
        GameObject father = collision.gameObject;
        gameObject.transform.parent = father.transform;
		_used = true;
		
		audioSource.Play();
		// Removing the body freezes the arrow where it is parented.
		Destroy(GetComponent<Rigidbody2D>());
	}
}
