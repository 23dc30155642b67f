/*
 * Controls an enemy whose behaviour lives in separate state components run by a finite state
 * machine. InitObject builds the machine, caches the animator, adds a death-sound source and
 * enters initialState, which is fall unless set otherwise. SetState adds a fresh state component
 * to the GameObject for each change and hands it to the machine. Die does not go through the
 * machine: it explodes, reports the loss to the game logic and destroys the object.
 */
using UnityEngine;

public class Glotom : EnemyBase
{
    private float _injuredTimeElapsed;
    private float _injuredTime = 1.5f;
    private FiniteStateMachine<Glotom> _FSM;
    private States _currentState;
    private tk2dSpriteAnimator _animations;
    private AudioSource _audioSource;

    public States initialState = States.fall;

    public MushroomBase _attackingMushroom;

    public Glotom()
    {
    }

    public tk2dSpriteAnimator animations
    {
        get { return _animations; }
    }

    public override void InitObject()
    {
        base.InitObject();
        // The machine must exist before SetState at the end of this method, since every state
        // except die calls _FSM.ChangeState.
        _FSM = new FiniteStateMachine<Glotom>(this);
        _animations = gameObject.GetComponentInChildren<tk2dSpriteAnimator>();

        _audioSource = gameObject.AddComponent<AudioSource>();
        _audioSource.volume = 0.8f;
        AudioClip clip = (AudioClip)Resources.Load("Sounds/glotom_die");
        _audioSource.clip = clip;

        SetState(initialState);
    }


    public enum States { inactive, eat, fall, injured, die }

    public void SetState(States state)
    {
        _currentState = state;

        switch (state)
        {
            case States.eat:
                // Each change adds a new component instance, even if one of that type is already
                // attached.
                _FSM.ChangeState(gameObject.AddComponent<GlotomEatState>());
                break;
            case States.fall:
                _FSM.ChangeState(gameObject.AddComponent<GlotomFallState>());
                break;
            case States.injured:
                _FSM.ChangeState(gameObject.AddComponent<GlotomInjuredState>());
                break;
            case States.inactive:
                _FSM.ChangeState(gameObject.AddComponent<GlotomInactiveState>());
                break;
            case States.die:
                Die();
                break;
        }
    }


    public virtual void Die()
    {
        CreateExplotion();
        _gameLogic.ObjectDestroyed(this);
        Destroy(gameObject);
    }

    public override void HandleDestroy()
    {
        SetState(States.injured);
    }

    public override void HandleHit()
    {
        GetComponent<AudioSource>().Stop();
        _audioSource.Play();
    }

    void Update()
    {
        // The countdown runs here, not in GlotomInjuredState, and after 1.5 seconds it switches to
        // die.
        if (_currentState == States.injured)
        {
            _injuredTimeElapsed += Time.deltaTime;

            if (_injuredTimeElapsed > _injuredTime)
            {
                SetState(States.die);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision) { }
}
