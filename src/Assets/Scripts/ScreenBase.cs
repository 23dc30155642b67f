using UnityEngine;
using System.Collections.Generic;

public class ScreenBase : MonoBehaviour {

	public List<GUITexture> guiTexturesList = new List<GUITexture>();

	public Vector3 initPosition = new Vector3(0.5f, 0, 0);

	public float scaleFactor = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
