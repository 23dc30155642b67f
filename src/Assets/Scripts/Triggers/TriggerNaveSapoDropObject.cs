/*
 * Makes the object named NaveSapo drop its object when it enters this trigger, then destroys the
 * trigger object.
 */
using System;
using UnityEngine;

public class TriggerNaveSapoDropObject : MonoBehaviour
{
	private bool used = false;
	
	private void Start()
	{
	}
	
	private void OnTriggerEnter2D (Collider2D collider)
	{
		if(collider.gameObject.name.Equals("NaveSapo") && !used) {
			collider.gameObject.GetComponent<NaveSapo>().DropObject();
			Destroy(this.gameObject);
		}
	}
			
	private void Update () {
	}
}
