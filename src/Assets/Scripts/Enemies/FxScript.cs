	using UnityEngine;

/*
 * encargado de reproducir los FXs animados
 * 
 * */
public class FxScript : MonoBehaviour {

	public tk2dSpriteAnimator ani;
	private int totalFrames;
	// Use this for initialization
	void Start () {
		ani = GetComponent<tk2dSpriteAnimator>();
		totalFrames = ani.CurrentClip.frames.Length;
	}
	
	// Update is called once per frame
	void Update () {
		if (ani.CurrentFrame == (totalFrames-1)) {
			Destroy(gameObject);	
		}
	}
}
