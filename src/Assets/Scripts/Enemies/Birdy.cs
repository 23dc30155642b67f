/*
 * Drives a flying enemy through a small state switch: inactive (hidden, kinematic), sad (visible,
 * kinematic), fly, injured and die. Start picks a direction, loads the death sound and enters
 * inactive or sad depending on startActive. Update moves it while flying and runs the injured
 * countdown. A destroy request sends it to injured, and once the countdown passes 1.5 seconds it
 * dies, awarding points and removing itself.
 */
using UnityEngine;

public class Birdy : EnemyBase
{
    public States currentState = States.inactive;
    public tk2dSpriteAnimator animations;
    public AudioSource audioSource;

    private float speedX = 200;
    private float speedY = 400;

    public float fromFlySpeed = -200;
    public float toFlySpeed = 200;

    /// <summary>
    /// Seconds spent in the injured state, compared with injuredTime in Update.
    /// </summary>
    private float injuredTimeElapsed;
    private float injuredTime = 1.5f;

    public bool startActive;

    public Birdy()
    {
    }

    public override void InitObject()
    {
        _gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
        SetEnergyToFull();
    }
    void Start()
    {
        // Only the sign of this random pick is used: the branch below resets the speed to exactly
        // 200 or -200.
        speedX = Random.Range(fromFlySpeed,toFlySpeed);
        speedY = Random.Range(300,400);
        animations = gameObject.GetComponentInChildren<tk2dSpriteAnimator>();


        // Example: a roll of -37 gives speedX -200 and an unflipped sprite. A positive roll gives
        // 200, and the sprite is mirrored on x so it faces right.
        if(speedX > 0)
        {
            animations.transform.localScale = new Vector3(-1, 1, 1);
            speedX = 200;
        }else
        {
            speedX = -200;
            animations.transform.localScale = new Vector3(1, 1, 1);
        }

        InitObject();
        // Set after InitObject has already filled the energy, so the second SetEnergyToFull
        // applies this one-point maximum.
        maximumEnergy = 1;

        SetEnergyToFull();


        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = 0.8f;
        AudioClip clip = (AudioClip)Resources.Load("Sounds/glotom_die");
        audioSource.clip = clip;

        
        if(!startActive)
        {
            SetState(States.inactive);
        }else
        {
            SetState(States.sad);
        }
       
        
    }

    /// <summary>
    /// Records the state first, because Update branches on currentState, then runs that state's
    /// setup.
    /// </summary>
    public void SetState(States state)
    {
        currentState = state;

        switch(state)
        {
            case States.sad:
                SadState();
                break;
            case States.fly:
                FlyState();
                break;
            case States.die:
                DieState();
                break;
            case States.injured:
                InjuredState();
                break;
            case States.inactive:
                InactiveState();
                break;
        }
    }

    public enum States {sad,fly,die,injured,inactive};

    public virtual void FlyState()
    {
        // Detaching from the parent lets the freed physics body move on its own in world space.
        transform.parent = null;
        gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
        gameObject.GetComponent<Renderer>().enabled = true;
        animations.Play("fly");
        
    }

    public virtual void SadState()
    {
        animations.Play("sad");
        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
    }

    public virtual void DieState()
    {
		// Awards the points before the object is destroyed at the end of this method.
		_gameLogic.AddPoints(pointValue,true, gameObject.transform.position);
        CreateExplotion();
        Destroy(gameObject);
    }

    public virtual void InactiveState()
    {
        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        gameObject.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Has no setup, because Update does the injured countdown by checking currentState.
    /// </summary>
    public virtual void InjuredState()
    {

    }

    public override void HandleDestroy()
    {
        // A destroy request does not remove the object at once. It starts the injured countdown
        // that ends in DieState.
        SetState(States.injured);
    }

    public override void HandleHit()
    {
        // Stops whichever AudioSource GetComponent finds first, then plays the death clip.
        GetComponent<AudioSource>().Stop();
        audioSource.Play();
    }

    void Update()
    {
        if(currentState == States.fly)
        {
            // Velocity is speed times frame time. At 60 fps, 200 × 0.0167 ≈ 3.3 units per second.
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(speedX * Time.deltaTime, speedY * Time.deltaTime);
        }else if(currentState == States.injured)
        {
            injuredTimeElapsed += Time.deltaTime;

            if (injuredTimeElapsed > injuredTime)
            {
                SetState(States.die);
            }
        }


    }
}
