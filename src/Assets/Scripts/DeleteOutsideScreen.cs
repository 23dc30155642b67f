using UnityEngine;

public class DeleteOutsideScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Fires when no camera renders it, including the editor's scene view camera.
	/// </summary>
	void OnBecameInvisible(){
		Destroy(gameObject);
	}
}
