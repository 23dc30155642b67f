/*
 * The first Player-tagged collider to enter the trigger plays the attached audio source and the
 * asustado animation; the used flag blocks repeats until Deactive clears it and returns to idle.
 */
using System;
using UnityEngine;

public class Gato : MonoBehaviour {
	
	public tk2dSpriteAnimator anim;
	private bool used;
	public AudioClip lloraAudioClip;
	
	private void Start () 
	{

	}
	
	private void Update () 
	{	
	}
	
	private void Deactive () 
	{
		used = false;
		anim.Play("idle");
	}
	
	private void OnTriggerEnter2D(Collider2D collider) 
	{
		if(used) 
		{
			return;
		}
		
		if(collider.tag.Equals("Player")) 
		{
			GetComponent<AudioSource>().Play();
			used = true;
			anim.Play("asustado");
		}
	}	
}
