/*
 * Holds only empty Start and Update hooks, so attaching it has no effect.
 */
using UnityEngine;

public class HowToPlayTextures : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}
}
