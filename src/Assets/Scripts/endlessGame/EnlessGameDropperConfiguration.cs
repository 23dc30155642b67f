/*
 * Registers three key patterns for each difficulty level from 0 to 5 on the dropper in Start, then
 * selects level 0 so module generation begins with the easiest patterns. Each key names a letter
 * group and a provider level, so the higher levels draw more a2, b2 and c2 modules.
 */
using UnityEngine;

public class EnlessGameDropperConfiguration : MonoBehaviour {
	
	public EnlessGameDropper gameDropper;
	
	void Start()
	{
		gameDropper.AddPatternDifficult(0, "b0", "a0", "b1", "b0" , "b1",  "a0");
		gameDropper.AddPatternDifficult(0, "a0", "b0", "c0", "b0" , "b0",  "a0");
		gameDropper.AddPatternDifficult(0, "b0", "a0", "b0", "c0" , "b0",  "b0");
		
		gameDropper.AddPatternDifficult(1, "b1", "b0", "c1", "b0", "a0");
		gameDropper.AddPatternDifficult(1, "c0", "b0", "a0", "b0", "b1");
		gameDropper.AddPatternDifficult(1, "b0", "a0", "c1", "b0", "b0");
		
		gameDropper.AddPatternDifficult(2, "a2", "c2", "b2", "a0",  "b0");
		gameDropper.AddPatternDifficult(2, "b2", "b1", "a1", "c2",  "b0");
		gameDropper.AddPatternDifficult(2, "c1", "b0", "a1", "b1",  "b0");
		
		gameDropper.AddPatternDifficult(3, "a1", "b0", "c2", "b0", "b2", "a1" );
		gameDropper.AddPatternDifficult(3, "b2", "c1", "b0", "a2", "b0", "c2" );
		gameDropper.AddPatternDifficult(3, "c1", "b0", "c2", "b0", "a2", "b2" );
		
		gameDropper.AddPatternDifficult(4, "c2", "c2", "b0", "b2", "a2", "b0" );
		gameDropper.AddPatternDifficult(4, "a2", "b0", "c2", "b2", "c2", "b1" );
		gameDropper.AddPatternDifficult(4, "a2", "b0", "c2", "a2", "b1", "c2" );
		
		gameDropper.AddPatternDifficult(5, "c2", "b0", "a2", "b2", "c2", "b0" );
		gameDropper.AddPatternDifficult(5, "a2", "b0", "c0", "b1", "c2", "b1" );
		gameDropper.AddPatternDifficult(5, "b2", "b2", "a1", "b0", "c2", "b0" );
		
		
	
		
		// Runs after the adds, so level 0 already holds its three patterns when it is handed to
		// the handler.
		gameDropper.SetDifficult(0);
	}
	
	
}
