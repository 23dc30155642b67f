	using UnityEngine;

public class ExplotionScript : MonoBehaviour {
	
	 public tk2dSpriteAnimator ani;
	 private int totalFrames;
	
	// Use this for initialization
	void Start () {
		ani.Play("explotion");
		totalFrames = ani.CurrentClip.frames.Length;
		Vector3 pos = transform.position;
		pos.z = -5f;
		transform.position = pos;
	}
	
	// Update is called once per frame
	void Update () {
		if (ani.CurrentFrame == (totalFrames-1)) {
			Destroy(gameObject);	
		}
	}
}
