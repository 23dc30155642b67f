/*
 * Runs a step rhythm on the arrow keys. After timeToShowNextStep seconds with no prompt showing,
 * it shows a left or right step texture, alternating sides. Pressing the matching arrow hides the
 * texture and raises the controller's maxVelocityX by 2. The Up arrow jumps when landed, which
 * costs 2 of that max speed, or starts farting in the air, and releasing it stops farting.
 */
using UnityEngine;

public class FartyRushController : MonoBehaviour {

    public Character character;

    float lastStepTimeElapsed;
    int direction;

    bool showingNextStep;

    public GUITexture leftStepTexture;
    public GUITexture rightStepTexture;

    bool leftStepActive;
    bool rightStepActive;

    float timeToShowNextStep = 0.5f;

    // Use this for initialization
    void Start () {
        character = this.gameObject.GetComponent<Character>();
        leftStepTexture.enabled = false;
        rightStepTexture.enabled = false;
    }

    void ShowNextStep() {
        lastStepTimeElapsed = 0;
        showingNextStep = true;
        // direction starts at 0, so the first prompt is the right step; each Show method sets
        // direction to the other side, so the prompts alternate.
        if (direction == 0) {
            ShowRightStep();
        } else {
            ShowLeftStep();
        }
    }

    void ShowRightStep() {
        showingNextStep = true;
        rightStepActive = true;
        direction = 1;
        rightStepTexture.enabled = true;
    }

    void RightStepPressed() {
        showingNextStep = false;
        rightStepActive = false;
        rightStepTexture.enabled = false;
        AddCharacterSpeed();
    }

    void ShowLeftStep() {
        showingNextStep = true;
        leftStepActive = true;
        leftStepTexture.enabled = true;
        direction = 0;

    }

    void LeftStepPressed() {
        showingNextStep = false;
        leftStepActive = false;
        leftStepTexture.enabled = false;
        AddCharacterSpeed();
    }

    void AddCharacterSpeed() {
        character.controller.maxVelocityX+= 2;
    }
	
	// Update is called once per frame
	void Update () {
        // The timer runs only while no prompt is up, so the next prompt appears 0.5 s after the
        // last one was answered.
        if (!showingNextStep) {
            lastStepTimeElapsed += Time.deltaTime;
        }


        if (lastStepTimeElapsed > timeToShowNextStep && !showingNextStep) {
            ShowNextStep();
        }

        // Only the prompted arrow is accepted; an unanswered prompt stays on screen with no time
        // limit.
        if (Input.GetKeyDown(KeyCode.LeftArrow) && leftStepActive) {
            LeftStepPressed();
        } else if (Input.GetKeyDown(KeyCode.RightArrow) && rightStepActive) {
            RightStepPressed();
        }

        // Each jump takes back the 2 units of max speed that one answered step adds.
        if (Input.GetKeyDown(KeyCode.UpArrow) && character.controller.landedTrigger.isLanded) {
            character.controller.maxVelocityX -= 2;
            character.controller.jump(false);
        } else if (Input.GetKeyDown(KeyCode.UpArrow) && !character.controller.landedTrigger.isLanded) {
            character.controller.FartingOn();
        }

        // Releasing Up always calls FartingOff, even if the press had started a jump.
        if (Input.GetKeyUp(KeyCode.UpArrow)) {
                character.controller.FartingOff();
            }

        
	}
}
