/*
 * Configures the dropper for bonus runs with two level-0 patterns, mostly a0 keys ending in a1,
 * and then selects level 0.
 */
using UnityEngine;

public class EnlessGameDropperBonusConfiguration : MonoBehaviour {
	
	public EnlessGameDropper gameDropper;
	
	void Start()
	{
		gameDropper.AddPatternDifficult(0, "a0", "a0", "a0", "a0", "a0", "a0", "a0", "a0", "a0", "a1");
		gameDropper.AddPatternDifficult(0, "a0", "a0", "a0", "a0", "a0", "a0", "a0", "a1");
		
		gameDropper.SetDifficult(0);
	}
}
