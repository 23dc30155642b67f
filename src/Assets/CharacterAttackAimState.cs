/*
 * Handles aiming and shooting an arrow in archer mode. Enter reads camera settings from
 * GameLogicArcherState, so game logic must be in that state; it also adds Trajectory and
 * AudioSource components, stops the character and sets the aim pose. Each Execute measures the
 * drag from where the mouse was at Enter to where it is now, and turns it into power and angle,
 * the animation frame, the body rotation, the camera zoom and a trajectory preview. When the touch
 * ends it shoots only if the drag was past the minimum, and either way it moves to
 * CharacterPrepareArcherState, whose switch runs Exit to undo the pose and camera changes.
 */
using UnityEngine;

public class CharacterAttackAimState : FSMState<Character>
{
   
    float shootPosX;
    float shootPosY;
    float ca;//cateto adyacente
    float co;//cateto opuesto
    float realShootAngle;
    float shootPow;
    float distance;
    float powerPercent;
    /// <summary>
    /// Distances are in screen pixels, measured between mouse positions; a drag is capped at 120,
    /// and 22 or less gives no shot.
    /// </summary>
    float maxDistance = 120;
    float maxShootPow = 50;
    float minShootPow = 10;
    float minDistance = 22;
    /// <summary>
    /// True only while the latest drag was past minDistance; on release it decides whether an arrow
    /// is fired.
    /// </summary>
    bool readyToShoot;
    public GameObject arrowBasePrefab;
    Vector3 animInitPos;

    public AudioSource audioSource;

    public Trajectory trajectory;

    public Vector3 cameraInitPos;
    public float maxCameraZoomOut = -50f;

    Vector3 arrowInitVelocity;


   
    public CharacterAttackAimState()
    {
        arrowBasePrefab =(GameObject)Resources.Load("/Prefabs/ArrowBase/");
    }

    public override void Enter()
    {
        GameLogicArcherState glas = Owner.gameLogic.FSM.currentState as GameLogicArcherState;
        cameraInitPos = glas.archerStateCameraPosition;
        maxCameraZoomOut = glas.maxCameraZoomOut;
        trajectory = Owner.gameObject.AddComponent<Trajectory>();
        trajectory.trajectoryPoint = Owner.trajectoryPointTransform;
        audioSource = Owner.gameObject.AddComponent<AudioSource>();
        audioSource.volume = 0.8f;
        AudioClip clip = (AudioClip)Resources.Load("Sounds/arrowWind");
        audioSource.clip = clip;
        Owner.controller.SetInactive();
        Owner.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        animInitPos = Owner.animationContent.localPosition;
        Owner.animationContent.localPosition = new Vector3(animInitPos.x + 0.48f, animInitPos.y - 0.1f, animInitPos.z);
        Owner.controller.controlAnimations = false;
        Owner.anim.Play("aim");
        Owner.anim.Stop();
        Owner.anim.SetFrame(1);
        Owner.torsoTiroSprite.gameObject.GetComponent<Renderer>().enabled = true;
        // The drag is measured from where the mouse was on entering this state, not from where the
        // character is on screen.
        objectScreenPosition = Input.mousePosition;
        
    }
    Vector3 objectScreenPosition;
    // Update is called once per frame
    public override void Execute()
    {
        if (Owner.inputManager.touchEnd)
        {
            if (!readyToShoot)
            {
                FSM.ChangeState(gameObject.AddComponent<CharacterPrepareArcherState>());
            }
            else
            {
                shootArrow();
                FSM.ChangeState(gameObject.AddComponent<CharacterPrepareArcherState>());
            }
        }
        else
        {

            Vector3 screenPoint = Input.mousePosition;


            shootPosX = objectScreenPosition.x;
            shootPosY = objectScreenPosition.y;
            ca = screenPoint.x - shootPosX;
            co = screenPoint.y - shootPosY;
            // Adding PI aims opposite to the drag, like a slingshot. Example: dragging 50 px left
            // gives Atan2(0,-50)=PI, plus PI is 2PI, so the arrow aims right.
            realShootAngle = Mathf.Atan2(co, ca) + Mathf.PI;
            distance = Mathf.Sqrt(ca * ca + co * co);
            if (distance > maxDistance)
            {
                distance = maxDistance;
            }
            if (distance > minDistance)
            {
                readyToShoot = true;
                // Example: distance 71 gives (71-22)/(120-22)=0.5, so frame Mathf.Round(4.5)=4
                // (Unity rounds halves to even) and shootPow 25.
                powerPercent = (distance - minDistance) / (maxDistance - minDistance);
                int frame = (int)Mathf.Round(powerPercent*9);

                Owner.anim.SetFrame(frame);
                shootPow = powerPercent * maxShootPow;
                Vector3 flechaPosition = new Vector3(Mathf.Cos(realShootAngle) * 10, Mathf.Sin(realShootAngle) * 10, 0);
                Quaternion q = Quaternion.LookRotation(flechaPosition);
                q.x = 0;
                q.y = 0;

                Owner.animationContent.transform.rotation = q;
            }
            else
            {
                // Below the minimum the body rotation is reset and the shot is disarmed.
                Quaternion _newRotation = new Quaternion(0, 0, 0,0);
                Owner.animationContent.transform.rotation = _newRotation;
                readyToShoot = false;
            }

            // Computed every frame, including below the minimum; there shootPow keeps its last
            // value from above it, and the preview below still uses this velocity.
            arrowInitVelocity = new Vector3(Mathf.Cos(realShootAngle) * shootPow, Mathf.Sin(realShootAngle) * shootPow);

            // The camera zooms out in step with power: with the default -50 and power 0.5, the
            // goal z is 25 units less than the starting z.
            float newCameraZ = cameraInitPos.z + (powerPercent*maxCameraZoomOut);
            Owner.gameLogic.gameCamera.setGoalZ(newCameraZ);
            
           

            trajectory.DrawTrajectory(arrowInitVelocity, Owner.shootPos.position);


        }
    }

    void shootArrow()
    {
        audioSource.Play();
        Vector3 shootPos = Owner.shootPos.position;
        shootPos.z = -0.01f;
        // The arrow is spawned from the character's arrowBasePrefab Transform at a fixed z of
        // -0.01, whatever depth shootPos has.
        Transform arrowBase = Instantiate(Owner.arrowBasePrefab, shootPos, Quaternion.identity) as Transform;
        arrowBase.parent = null;

        arrowBase.GetComponent<Rigidbody2D>().velocity = arrowInitVelocity;
        GameLogicArcherState glas = Owner.gameLogic.FSM.currentState as GameLogicArcherState;
        // When the archer state asks for it, the main camera follows the arrow with an offset.
        if (glas.arrowFollowCamera)
        {
            GameCamera gameCamera = (GameCamera)Camera.main.GetComponent("GameCamera");

            gameCamera.target = arrowBase;
            gameCamera.setCameraOffset(0.3f, 0.5f);
        }
        Owner.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    }

    public override void Exit()
    {
        // Removing the Trajectory component means the next Enter's AddComponent does not pile them
        // up; the camera goal goes back to the starting z.
        trajectory.Inactive();
        Object.Destroy(trajectory);
        Owner.gameLogic.gameCamera.setGoalZ(cameraInitPos.z);
        Owner.controller.SetActive();
        Owner.animationContent.localPosition=new Vector3(animInitPos.x, animInitPos.y, animInitPos.z);
        Owner.controller.controlAnimations = true;
        Owner.animationContent.rotation = Quaternion.identity;
        Owner.animationContent.localPosition = animInitPos;
        Owner.torsoTiroSprite.gameObject.GetComponent<Renderer>().enabled = false;
        
        
    }



    

}
