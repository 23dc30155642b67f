/*
 * Moves the camera smoothly toward a goal point that can track a target on X and/or Y and is
 * clamped so Y never drops below downLimitY. calculateFinalPosition turns the goal into a camera
 * position. It shifts the goal so it lands at the viewport fraction given by the camera offset,
 * and it moves the left and right trigger transforms to the bottom corners of the view.
 * FixedUpdate adds optional oscillation and a timed random rumble, then eases each axis part of
 * the way toward that position. Every setter turns updateEnabled back on.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour 
{
	public Transform target;

	public bool followOnX = true;
	public bool followOnY = false;


	public float xFollowMultiplier = 5.0f;
	public float yFollowMultiplier = 5.0f;
	public float zFollowMultiplier = 1.5f;

	public float cameraXOffset = 0.5f;
	public float cameraYOffset = 0.5f;

	public bool updateEnabled = true;

	public bool ocilatorActive = false;
	
	public Transform rightTrigger;
	public Transform leftTrigger;

	public float downLimitY = 32f;

	/// <summary>
	/// Point the camera should frame. Only x and y follow the target; z comes solely from Start or
	/// setGoalZ.
	/// </summary>
	private Vector3 goalPosition = new Vector3();
	
	private float finalXCameraPercent = 0.5f;
	private float finalYCameraPercent = 0.5f;
	
	Camera _camera;
	
	System.Random _randomGenerator = new System.Random();

	bool _rumbleActive = false;
	float _rumbleIntensity = 0;
	float _rumbleTime = 0;
	float _rumbleElapsedTime = 0;

	void Start () 
	{
		// Start snaps the camera straight to the computed position, so the first frame does not
		// ease in from where the camera was placed.
		_camera = GetComponent<Camera>();
		_camera.transparencySortMode = TransparencySortMode.Orthographic;
		goalPosition = _camera.transform.position;
		setCameraOffset(cameraXOffset, cameraYOffset);
		_camera.transform.position = calculateFinalPosition();
	}

	public void DoRumble(int intensity, float time){
		_rumbleActive = true;
		// Each call restarts the rumble from zero elapsed time and replaces any rumble already
		// running.
		_rumbleIntensity = intensity;
		_rumbleTime = time;
		_rumbleElapsedTime = 0;
	}

	public void setGoalPosition(float x, float y)
	{
		updateEnabled = true;
		goalPosition.x = x;
		goalPosition.y = y;
	}

	public void setGoalZ(float z){
		updateEnabled = true;
		goalPosition.z = z;
	}

	public void setCameraOffset(float xOffset, float yOffset)
	{
		updateEnabled = true;
		cameraXOffset = xOffset;
		cameraYOffset = yOffset;
		// The goal ends up at viewport fraction equal to the offset. With offset 0.25 the percent
		// is 0.25, so the camera centre sits a quarter screen width right of the goal. With the
		// default 0.5 the percent is 0 and the goal is centred.
		finalXCameraPercent = 0.5f - cameraXOffset;
		finalYCameraPercent = 0.5f - cameraYOffset;
	}

	Vector3 calculateFinalPosition()
	{
		// Depth from the camera to the z = 0 plane, used as the viewport-to-world distance.
		float myCameraZIndex =  -_camera.transform.position.z;
		if(target)
		{
			if(followOnX)
				goalPosition.x = target.position.x;
			if(followOnY)
				goalPosition.y = target.position.y;
		}
		Vector3 finalPosition = goalPosition;
		Vector3 zeroZeroWorldPosition = _camera.ViewportToWorldPoint(new Vector3(0,0, myCameraZIndex));
		Vector3 offsetWorldPosition = _camera.ViewportToWorldPoint(new Vector3(finalXCameraPercent,finalYCameraPercent, myCameraZIndex));
		Vector3 screenBottomRightWorldPosition = _camera.ViewportToWorldPoint(new Vector3(1,0, myCameraZIndex));

		leftTrigger.position = zeroZeroWorldPosition;
		rightTrigger.position = screenBottomRightWorldPosition;
		// This is a world-space width and height, so it does not depend on where the camera
		// currently is.
		float screenDistanceX = offsetWorldPosition.x - zeroZeroWorldPosition.x;
		float screenDistanceY = offsetWorldPosition.y - zeroZeroWorldPosition.y;
		finalPosition.x+=screenDistanceX;
		finalPosition.y+=screenDistanceY;

		// This is a floor on Y, not a ceiling.
		if(finalPosition.y<=downLimitY)
		{
			finalPosition.y = downLimitY;
		}
		finalPosition.z = goalPosition.z;
		return finalPosition;
	}

	void FixedUpdate () 
	{
		if(!updateEnabled)
			return;



		Vector3 newPosition = _camera.transform.position;
		Vector3 finalPosition = calculateFinalPosition();

		if 	(ocilatorActive) {
			// Traces an ellipse 2 units wide and 1 unit tall, once every π seconds.
			finalPosition.x +=  (Mathf.Cos(Time.time* 2) * 2);
			finalPosition.y +=  (Mathf.Sin(Time.time* 2) * 1);
		}

		if (_rumbleActive) {
			_rumbleElapsedTime += Time.deltaTime;
			if (_rumbleElapsedTime > _rumbleTime) {
				_rumbleActive = false;
			}
			else{
				// The jitter goes into the target, so the easing below damps it rather than
				// jumping to it.
				finalPosition.x += UnityEngine.Random.Range	(-_rumbleIntensity, _rumbleIntensity);
				finalPosition.y += UnityEngine.Random.Range	(-_rumbleIntensity, _rumbleIntensity);
			}
		}

		// Each step closes a fixed share of the gap. With a multiplier of 5 and a 0.02 s step,
		// that is 10 percent, so the motion slows as the camera nears the position.
		newPosition.x += (finalPosition.x - newPosition.x) * xFollowMultiplier * Time.deltaTime;
		newPosition.y += (finalPosition.y - newPosition.y) * yFollowMultiplier  * Time.deltaTime;
		newPosition.z += (finalPosition.z - newPosition.z) * zFollowMultiplier * Time.deltaTime;
		_camera.transform.position = newPosition;
	}

	public void GameOverEffect()
	{
	}
}
