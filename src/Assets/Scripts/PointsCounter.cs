/*
 * Animates the level-complete score. Over timeToFinish seconds, counter rises from 0 to
 * totalPoints. Stars are revealed one per interval through LevelCompleteScreen.ShowStar, and
 * guiText_ is refreshed with a tick sound every refreshRate seconds.
 */
using UnityEngine;

public class PointsCounter : MonoBehaviour {
	public bool isActive = true;
	public AudioClip counterSound;
	public AudioSource audioSource;
	public float maxTimeToFinish = 3;
	public float timeToFinish = 3;
	public float timeElapsed = 0;
	private float showNextStarTimeElapsed = 0;
	private int showStarCount = 0;
	private float showStarInterval;
	public float totalPoints = 1350;
	public float counter = 0;
	private float totalStars = 3;
	private float percentTime;
	
	public GUIText guiText_;
	
	public float refreshRate = 0.1f;
	
	public float lastRefreshTimeElapsed = 0;
	
	public LevelCompleteScreen levelCompleteScreen;
	
	// Use this for initialization
	void Start () {
		
		// With maxTimeToFinish 3, the interval is 0.75 s and timeToFinish is (1+3)*0.75 = 3 s, so
		// ShowStar is called about every 0.75 s while the count runs.
		showStarInterval = maxTimeToFinish / 4;
		timeToFinish = (1 +  totalStars) * showStarInterval;
		
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.pitch = 0.8f;
		audioSource.volume = 0.2f;
		
		if (GetComponent<GUIText>())
		{
			GetComponent<GUIText>().text = counter.ToString();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isActive == true)
		{
			timeElapsed +=  Time.deltaTime;
			showNextStarTimeElapsed +=  Time.deltaTime;
			
			if(showNextStarTimeElapsed >= showStarInterval)
			{
				levelCompleteScreen.ShowStar(showStarCount);
				showNextStarTimeElapsed = 0;
				showStarCount ++;
			}
			
			if (timeElapsed >= timeToFinish)
			{
				counter =  totalPoints;
				isActive = false;
				
				if (guiText_)
				{
					guiText_.text = counter.ToString();
				}
				
				
			}else
			{
				percentTime = timeElapsed/timeToFinish;

                // Rounds up, e.g. 1350 points at 40% shows 540; a fractional value shows as the
                // next whole number.
                counter = (int)Mathf.Ceil(totalPoints * percentTime);
			}
			
			if (guiText_)
			{
				lastRefreshTimeElapsed += Time.deltaTime;
				
				// Text and sound update at most once per refreshRate, not every frame.
				if(lastRefreshTimeElapsed >= refreshRate)
				{
					audioSource.PlayOneShot(counterSound);
					
					lastRefreshTimeElapsed = 0;
					guiText_.text = counter.ToString();
				}
				
				
			}
			
		}
	}
}
