/*
 * Moves its object right by maxSpeed units per second of frame time; SetMaxSpeed changes that
 * speed.
 */
using UnityEngine;

public class TrashBall : MonoBehaviour {
	
	public float maxSpeed = 26.2f;
	
	public void SetMaxSpeed(float newMaxSpeed)
	{
		maxSpeed = newMaxSpeed;
	}
	
	void Update () {
		transform.position += new Vector3(maxSpeed * Time.deltaTime, 0, 0);
	}
}
