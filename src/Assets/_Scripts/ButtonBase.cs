/*
 * Base class for tappable buttons. A press on an unlocked button plays its audio and a quick
 * shrink-then-grow animation. Only when the grow tween completes does it invoke the tap delegate
 * and then the overridable OnMouseDownAction. lockButton and unlockButton toggle a flag that makes
 * presses ignored.
 */
using UnityEngine;

public class ButtonBase : MonoBehaviour
{

    public delegate void OnTap();

    public OnTap OnTapCallbackFunction;
    public GUITexture texture;
    private bool isLocked;


    // Use this for initialization
    void Awake()
    {
        // Registers an empty handler so the delegate holds at least one method when
        // OnButtonAnimationComplete invokes it.
        OnTapCallbackFunction += TapCallback;
    }

    void Start()
    {

    }

    private void TapCallback()
    {

    }

    public void lockButton()
    {
        isLocked = true;
    }

    public void unlockButton()
    {
        isLocked = false;
    }

    public virtual void OnMouseDownAction()
    {

    }

    private void OnMouseDown()
    {

        if (isLocked)
        {
            return;
        }

        // Shrinks scale by 0.02 over 0.08 s. OnDownAnimationComplete adds the same 0.02 back, so
        // the button returns to its starting size before the action runs.
        iTween.ScaleAdd(gameObject, iTween.Hash("x", -0.02f, "y", -0.02f, "easeType", "easeInQuad", "time", 0.08f, "oncomplete", "OnDownAnimationComplete"));

        if (GetComponent<AudioSource>()) {
            GetComponent<AudioSource>().Play();
        }
    }

    void OnDownAnimationComplete()
    {
        iTween.ScaleAdd(gameObject, iTween.Hash("x", 0.02f, "y", 0.02f, "easeType", "easeOutQuad", "time", 0.08f, "oncomplete", "OnButtonAnimationComplete"));
    }

    void OnButtonAnimationComplete()
    {
        OnTapCallbackFunction();
        OnMouseDownAction();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
