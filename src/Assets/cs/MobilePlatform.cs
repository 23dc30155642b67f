/*
 * Moves the platform back and forth through a list of points. Activate starts it. Each iTween move
 * calls OnTweenComplete, which picks the next index. With three points the platform goes to 1, 2,
 * 1, 0, 1 and so on, bouncing at both ends without end.
 */
using UnityEngine;
using System.Collections.Generic;

public class MobilePlatform : MonoBehaviour {

	public List<Transform> destinations;

	public int currentDest = 0;
	int totalDest = 0;

	bool isBack = false;

	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody2D>().isKinematic = true;
		for (int i = 0;i < destinations.Count; i++) {
			// Unparenting keeps the target points fixed in the world while the platform moves.
			destinations[i].parent = null;
		}	
	}

	void InitTween(){
		GetComponent<Rigidbody2D>().isKinematic = true;
		totalDest = destinations.Count;
		// With zero or one destination no tween starts.
		if (totalDest > 1) {
			SetNextDestination ();	
		}
	}

	void SetNextDestination(){

		if (!isBack) {
			if(currentDest == totalDest-1){
				currentDest --;
				isBack = true;
			}else{
				currentDest ++;
			}
		}else{
			if(currentDest == 0){
				isBack = false;
				currentDest ++;
			}else{
				currentDest --;
			}
		}		

		iTween.MoveTo(gameObject, iTween.Hash("position", destinations[currentDest],"easeType", "linear", "speed",10.0f,"oncomplete","OnTweenComplete"));
	}

	public void Activate(){
		InitTween ();
	}


	void OnTweenComplete()
	{
		SetNextDestination ();
	}


	// Update is called once per frame
	void Update () {
	
	}
}
