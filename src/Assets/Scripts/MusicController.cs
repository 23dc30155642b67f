/*
 * Plays one music track at a time on the AudioSource taken from this object in Awake. Each Play
 * method sets the clip, looping and volume, then restarts playback. CheckMusic maps currentMusic
 * to a Play method, SetGameOverEffect lowers the pitch, and the static soundActive flag is applied
 * to the global AudioListener when the app resumes.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {
	public enum Musics
	{
		splash,
			runner,
			loose,
			bonus
	}

	public Musics currentMusic = Musics.runner;
	
	public static bool soundActive = true;
	
	public AudioClip bonusMusicAudioClip;
	public AudioClip runnerAudioClip;
	public AudioClip splashAudioClip;
	public AudioClip gameOverAudioClip;
	public AudioClip levelCompleteAudioClip;
	public AudioClip powerUpAudioClip;
	
	
	public AudioSource _audio;
	
	public AudioSource _audio2;
	
	void Awake(){
		// Taking the source in Awake lets other objects call the Play methods from their Start.
		_audio = gameObject.GetComponent<AudioSource>();
	}
	
	void OnApplicationPause(bool pauseStatus) {
		
		// pauseStatus is false on resume; sound that was switched off stays paused.
		if (!pauseStatus) 
		{
			AudioListener.pause = !soundActive;
		}
	}

	/*******************************CHECK STATE **********/
	private void CheckMusic(){
		// loose has no branch, so CheckMusic plays nothing for it.
		if (currentMusic == Musics.splash){
			PlaySplashMusicAudioClip();
		}
		else if (currentMusic == Musics.runner){
			PlayRunnerMusicAudioClip();
		}
		else if (currentMusic == Musics.bonus){
			PlayBonusMusicAudioClip();
		}
	}
	
	/********************PLAY*********************/
	public void PlayBonusMusicAudioClip()
	{
		_audio.clip = bonusMusicAudioClip;
		_audio.loop = true;
		_audio.volume = 0.27f;
		
		_audio.Play();
	}
	
	public void PlaySplashMusicAudioClip()
	{
		_audio.clip = splashAudioClip;
		_audio.loop = true;
		_audio.volume = 0.32f;
		
		_audio.Play();
	}
	
	public void PlayRunnerMusicAudioClip()
	{
		
		Debug.Log("Play Runner music");
		
		_audio.clip = runnerAudioClip;
		_audio.loop = true;
		_audio.volume = 0.27f;
		_audio.Play();
	}
	
	public void PlayGameOverMusicAudioClip()
	{
		// Pitch is reset only here; the other Play methods keep whatever pitch was set before,
		// such as 0.4 from SetGameOverEffect.
		_audio.pitch = 1;
		_audio.clip = gameOverAudioClip;
		_audio.loop = false;
		_audio.volume = 0.27f;
		
		_audio.Play();
	}
	
	
	public void PlayPowerUpMusicAudioClip()
	{
		_audio.clip = powerUpAudioClip;
		_audio.loop = true;
		_audio.volume = 0.27f;
		_audio.Play();
	}
	
	public void SetGameOverEffect()
	{
		// A pitch of 0.4 slows and deepens the track that is currently playing.
		_audio.pitch = 0.4f;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
