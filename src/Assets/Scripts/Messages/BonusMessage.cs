/*
 * Shows one bonus message at a time with a fade-in and a shaking scale, then hides it after
 * timeToHide seconds. Start hides the five bonus objects and fills the bonus list in order, so
 * ShowBonusMessage must not run before Start. Index 4 plays the clip, sets onBonusReached and
 * shows reachedMessage instead of bonus4.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusMessage : MonoBehaviour {

	public Transform bonus0, bonus1, bonus2, bonus3, bonus4, reachedMessage;

	public List<Transform> bonus = new List<Transform>();

	public Transform currentBonus;
	
	float timeToHide = 1.8f;
	
	public bool onBonusReached = false;
	
	public AudioClip yeahAudioClip;
	
	float animationTimeElapsed;
	
	bool onAnimation = false;
	
	// Use this for initialization
	void Start () {
	
		GetComponent<AudioSource>().clip = yeahAudioClip;

		bonus0.gameObject.SetActive(false);
		bonus1.gameObject.SetActive(false);
		bonus2.gameObject.SetActive(false);
		bonus3.gameObject.SetActive(false);
		bonus4.gameObject.SetActive(false);

		bonus.Add(bonus0);
		bonus.Add(bonus1);
		bonus.Add(bonus2);
		bonus.Add(bonus3);
		bonus.Add(bonus4);
	}
	
	public void ShowBonusMessage (int bonusIndex) {

		if(bonusIndex > 4) {
			return;
		}

		animationTimeElapsed = 0;
		
		onAnimation = true;

		// The previous message is hidden first, so a new bonus replaces one still on screen and
		// restarts the timer.
		if(currentBonus) {
			currentBonus.gameObject.SetActive(false);
		}

		if(bonusIndex == 4) {
			
			GetComponent<AudioSource>().Play ();
			onBonusReached = true;
			currentBonus = reachedMessage;
			
		}else {
			currentBonus = bonus[bonusIndex];
			
		}

		currentBonus.gameObject.SetActive(true);

		iTween.FadeTo(currentBonus.gameObject, iTween.Hash("alpha", 1f, "time", 0.2f, "name", gameObject.name));

		iTween.ShakeScale(currentBonus.gameObject, iTween.Hash("x", 0.3f, "y", 0.3f, "amount", new Vector3(0.3f, 0.3f, 0.3f),"time", 1.8f, "oncomplete", "OnFadeOutMessage", "name", gameObject.name));		
	}
	
	void OnFadeOutMessage() {

	}

	void OnReachedComplete() {
		reachedMessage.gameObject.SetActive(false);
	}







	// Update is called once per frame
	void Update () {
	
		if(onAnimation) {
			animationTimeElapsed += Time.deltaTime;
		
			// With timeToHide at 1.8, the message hides on the first frame past 1.8 seconds, the
			// same length as the shake.
			if(animationTimeElapsed > timeToHide) {
				onAnimation = false;
				
				currentBonus.gameObject.SetActive(false);
			}
		}
	}

	
}
