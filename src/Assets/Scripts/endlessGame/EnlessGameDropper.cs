/*
 * Turns the active difficulty's key patterns into modules: GetModule takes the next key from the
 * pattern handler and asks the provider for a matching module.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnlessGameDropper : MonoBehaviour {
	
	public EndlessGameModuleProvider moduleProvider;
	
	public int totalDifficults = 6;
	
	public List<List<PatternDifficult>> patternDifficultList = new List<List<PatternDifficult>> ();
	
	private PatternDifficultHanlder patternsHandler = new PatternDifficultHanlder();
	
	
	public List<PatternDifficult> currentPatternsDifficults;
	
	public int difficult;
	
	
	/// <summary>
	/// Initializes the provider and creates one empty pattern list per level, six by default,
	/// before configuration scripts add patterns in Start.
	/// </summary>
	void Awake()
	{
		moduleProvider.Init();
		
		for(int patternDifficult = 0; patternDifficult < totalDifficults; patternDifficult++)
		{
			patternDifficultList.Add(new List<PatternDifficult>());
		}
	}
	
	public void AddPatternDifficult(int patternDifficult, params string[] list)
	{
		// The level index must be below totalDifficults, or the list access throws.
		this.patternDifficultList[patternDifficult].Add(new PatternDifficult(list));
	}
	
	public GameModule GetModule()
	{
		string moduleType = patternsHandler.GetNextModuleType();
		return moduleProvider.GetGameModuleByType(moduleType);
		
	}
	
	public void SetDifficult(int difficult)
	{
		this.difficult = difficult;
		// Hands this level's pattern list to the handler.
		this.patternsHandler.SetPatterns(this.patternDifficultList[difficult]);
	}
}
