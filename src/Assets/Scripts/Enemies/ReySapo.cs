	/*
	 * A boss character whose mood states are components run by a FiniteStateMachine. Start caches
	 * the child animator, adds an AudioSource, loads the laugh and angry clips from Resources and
	 * enters idle. The Set methods switch states. Update forwards each frame to FSM.Update so the
	 * states can act in Execute.
	 */
	using UnityEngine;

public class ReySapo : MonoBehaviour {
	
	public tk2dSpriteAnimator animations;
	
	public FiniteStateMachine<ReySapo> FSM;
	public AudioSource audioSource;
	
	public AudioClip audioClipRisa;
	public AudioClip audioClipEnojado;
	
	void Start () {
		FSM = new FiniteStateMachine<ReySapo>(this);
		
		animations = gameObject.GetComponentInChildren<tk2dSpriteAnimator>();
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.volume = 0.6f;
		
		audioClipRisa =  (AudioClip)Resources.Load("Sounds/reysapo_risa");
		audioClipEnojado =  (AudioClip)Resources.Load("Sounds/reysapo_no");
		audioSource.clip = audioClipRisa;
		
		FSM.ChangeState(gameObject.AddComponent<ReySapoIdleState>());
	}
	
	public void SetIdleState () {
		FSM.ChangeState(gameObject.AddComponent<ReySapoIdleState>());
		
	}
	
	public void SetRieState () {
		FSM.ChangeState(gameObject.AddComponent<ReySapoRieState>());
		
	}
	
	public void SetEnojadoState () {
		FSM.ChangeState(gameObject.AddComponent<ReySapoEnojadoState>());
		
	}
	
	
	void Update () {
		
		FSM.Update();
	}
}
