	/*
	 * Spawns a smoke effect and four scattered particles once at start, unparenting each so they
	 * live on after this object, which destroys itself when no camera renders it.
	 */
	using UnityEngine;

public class GrietaPiso : MonoBehaviour {
	
	public Transform particlePrefab;
	public Transform smokePrefab;
	private bool showParticles = true;	
	
	void Start () {
		
		if (showParticles) {
			
			Transform newSmokeParticle = Instantiate(smokePrefab, transform.position, Quaternion.identity) as Transform;
			newSmokeParticle.parent = null;
			
			for (int i = 0; i < 4; i++) {
				Vector2 particlePos = transform.position;
				// The int overload of Random.Range excludes its max, so x moves by -1, 0 or 1 and
				// y by -1 or 0.
				particlePos.x += Random.Range(-1,2);
				particlePos.y += Random.Range(-1,1);
				
				Transform newParticle = Instantiate(particlePrefab, particlePos, Quaternion.identity) as Transform;
				newParticle.parent = null;	
			}
		}
		
		
	}
	
	void OnBecameInvisible () {
		
		Destroy(gameObject);
	}
	
	void Update () {
	}
}
