/*
 * Decides each frame whether the character is standing on ground by casting a short ray downward,
 * and turns "airplatform" triggers into solid floor when the character enters them while not
 * rising. It records where the character first touched ground so DropGrieta can spawn the
 * grietaTransform prefab near that point and shake the camera.
 */
using UnityEngine;

public class CharacterIsLandedDetector : MonoBehaviour {

    public bool isLanded;

    public Vector3 localPos;

	public int landedCont;
	public Transform characterTransform;

    Character character;

    private float grietaMinTime;
    private float grietaLastTime = 0.3f;

    public Transform grietaTransform;

    private GameLogic gameLogic;
    private Vector2 landedPoint;

	// Use this for initialization
	void Start () {
        gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		characterTransform = GameObject.Find("Character").transform;
		localPos = transform.localPosition;
		character = characterTransform.GetComponent<Character>();
	}

	public void Reset(){
		landedCont = 0;
		isLanded = false;
	}

	void OnTriggerEnter2D (Collider2D collider)
	{
        if (collider.tag.Equals("airplatform")) {
            if (character.GetComponent<Rigidbody2D>().velocity.y <= 0) {

                // Retagging to floor and making the collider solid lets the character stand on the
                // platform and lets the raycast in Update count it as ground.
                collider.gameObject.tag = "floor";
                collider.gameObject.GetComponent<Collider2D>().isTrigger = false;
            }
        }
	}

    void OnTriggerExit2D(Collider2D collider) {
        // The name check limits the revert to objects named airplatform, so other floor objects
        // keep their tag and solid collider.
        if (collider.tag.Equals("floor") && collider.name.Equals("airplatform")) {
            collider.gameObject.tag = "airplatform";
            collider.gameObject.GetComponent<Collider2D>().isTrigger = true;
        }
    }

	// Update is called once per frame
	void Update () {
        // Only hits within 0.45 units below the detector count as ground.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, -Vector2.up, 0.45f);
        grietaLastTime += Time.deltaTime;
        // While the controller reports farting, the character is never treated as landed.
        if (hit  && !character.controller.isFarting) {
            
            if (hit.collider.tag == "floor" || hit.collider.tag == "obstacle" || hit.collider.tag == "Andamio") {
                // landedPoint is set only on the first landed frame, so it keeps the touchdown
                // point for as long as the character stays landed.
                if (!isLanded) {
                    landedPoint = hit.point;
                }
                isLanded = true;
            } else {
                isLanded = false;
            }
        } else {
            isLanded = false; 
        }
	}



    public void DropGrieta() {
        grietaLastTime = 0.0f;
        character.gameLogic.gameCamera.DoRumble(4, 0.2f);
        Vector2 pos = landedPoint;
        // Example: a touchdown at (3, 2) spawns the grieta at (4, 1.5).
        pos.x+=1;
        pos.y-=0.5f;
        Transform grieta = Instantiate(grietaTransform, pos, Quaternion.identity) as Transform;
        grieta.parent = null;
    }

    public void DropHumo() {
        character.gameLogic.gameCamera.DoRumble(4, 0.2f);
    }

}
