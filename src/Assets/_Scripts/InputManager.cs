/*
 * Holds a per-frame input snapshot that other scripts poll. Update maps keys to flags. Pressing Up
 * raises touchBegan and jumpButtonPressed for one frame, releasing it raises touchEnd for one
 * frame, and pressing Right raises attackButtonPressed for one frame. UpdateOld holds touch and
 * mouse handling that tracks a drag between press and release. SetInactive clears the flags and
 * stops Update from changing them until SetActive is called.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

    public static InputManager instance;

    public bool mobile;

    public bool touchBegan;
    public bool touching;
    public bool touchEnd;
    public Vector2 touchPos;
    public Vector2 touchInitPos;
    public bool jumpButtonPressed;
    public bool attackButtonPressed;
    public Vector2 touchEndedPos;
    public bool isActive = true;

    void Awake() {
        touchPos = new Vector2(0, 0);
        // Whichever instance runs Awake last becomes the static instance, and CreateInstance
        // overwrites it too.
        instance = this;
    }

    /// <summary>
    /// Unlike SetInactive, this leaves the jump and attack flags as they are. The next active
    /// Update rewrites them anyway.
    /// </summary>
    public void SetActive() {
        isActive = true;
        touchBegan = false;
        touching = false;
        touchEnd = false;
    }

    public void SetInactive() {
        isActive = false;
        touchBegan = false;
        touching = false;
        touchEnd = false;
        jumpButtonPressed = false;
        attackButtonPressed = false;
    }

    public static void CreateInstance() {
        // Adding the component runs its Awake, which assigns instance as well.
        instance = new GameObject("InputManager").AddComponent<InputManager>();
    }


	// Update is called once per frame
	void Update () {

        if (!isActive) {
            return;
        }
       
        // Each branch rewrites every flag on every frame, so holding the key reports nothing after
        // the press frame.
        if (Input.GetKeyDown(KeyCode.UpArrow)) {
            touchBegan = true;
            touching = false;
            touchEnd = false;
            jumpButtonPressed = true;
        }
        else if (Input.GetKeyUp(KeyCode.UpArrow)) {
            touchBegan = false;
            touching = false;
            touchEnd = true;
            jumpButtonPressed = false;
        }
        else {
            touchBegan = false;
            touching = false;
            touchEnd = false;
            jumpButtonPressed = false;
        }

        // GetKeyDown is true only on the frame of the press, so holding Right gives a single
        // attack.
        if (Input.GetKeyDown(KeyCode.RightArrow)) {
            attackButtonPressed = true;
        }
        else{
            attackButtonPressed = false;
        }

	}

    private void UpdateOld() {
        if (!isActive) {
            return;
        }

        if (mobile) {

            // Only the first touch is read, and further fingers are ignored.
            if (Input.touchCount > 0) {
                if (Input.GetTouch(0).phase == TouchPhase.Began) {
                    touchBegan = true;
                    touching = true;
                    touchEnd = false;
                    touchPos = Input.GetTouch(0).position;
                    touchInitPos = Input.GetTouch(0).position;
                    attackButtonPressed = false;
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                    attackButtonPressed = false;
                    touchBegan = false;
                    touching = true;
                    touchEnd = false;
                    touchPos = Input.GetTouch(0).position;
                }
                else if(Input.GetTouch(0).phase == TouchPhase.Ended) {
                    touchBegan = false;
                    touching = false;
                    touchEnd = true;
                    touchPos = Input.GetTouch(0).position;
                    touchEndedPos = Input.GetTouch(0).position;
                }
                else {
                    
                    // Any other phase, such as Stationary or Canceled, is reported as an end, and
                    // touchPos is left unchanged.
                    touchBegan = false;
                    touching = false;
                    touchEnd = true;
                }
            }
            else {
                touchBegan = false;
                touching = false;
                touchEnd = false;
            }
        }
        else {

                // A mouse press stands in for a touch and also counts as a jump.
                if (Input.GetMouseButtonDown(0)) {
                    touchBegan = true;
                    touching = true;
                    touchEnd = false;
                    touchPos.x = Input.mousePosition.x;
                    touchPos.y = Input.mousePosition.y;
                    jumpButtonPressed = true;

                    touchInitPos = touchPos;
                }
                //Mouse is Pressed
                else if (!Input.GetMouseButtonDown(0) && Input.GetMouseButton(0)) {
                    touchBegan = false;
                    touching = true;
                    touchEnd = false;
                    touchPos.x = Input.mousePosition.x;
                    touchPos.y = Input.mousePosition.y;

                    // A drag more than 30 px right of the press point counts as an attack for as
                    // long as it stays past that point. For example, a press at x=100 with the
                    // pointer at 140 gives 100 - 140 = -40, which is below -30.
                    if (touchInitPos.x - touchPos.x < -30) {
                        attackButtonPressed = true;
                    }
                    else {
                        attackButtonPressed = false;
                    }

                    jumpButtonPressed = false;
                }
                else if (touching && !Input.GetMouseButtonDown(0) && !Input.GetMouseButton(0)) {
                    touchBegan = false;
                    touching = false;
                    touchEnd = true;
                    touchPos.x = Input.mousePosition.x;
                    touchPos.y = Input.mousePosition.y;
                    jumpButtonPressed = false;
                    attackButtonPressed = false;

                    touchEndedPos = touchPos;
                }
                else {
                    jumpButtonPressed = false;
                    attackButtonPressed = false;
                    touchBegan = false;
                    touching = false;
                    touchEnd = false;
                }

            
        }
    }
}
