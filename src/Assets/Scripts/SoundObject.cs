using UnityEngine;

public class SoundObject : MonoBehaviour {
	private bool used;
	public AudioClip soundToDrop;
	
	// Use this for initialization
	void Start () {
	}
	
	public void PlaySound(AudioClip audioClip)
	{
		soundToDrop = audioClip;
		GetComponent<AudioSource>().clip = audioClip;
		GetComponent<AudioSource>().Play();
		used = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Waits until PlaySound has run, then destroys itself when the clip ends.
		if (!used)
			return;
		if (!GetComponent<AudioSource>().isPlaying)
			Destroy(gameObject);
	}
}
