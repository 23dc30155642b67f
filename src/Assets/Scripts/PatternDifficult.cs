/*
 * Hands out module type names from randomly chosen patterns. A PatternDifficult holds one ordered
 * list of names. PatternDifficultHanlder picks patterns at random without repeats, refilling the
 * pool once every pattern has been used, and copies the chosen pattern's names. GetNextModuleType
 * hands those names out front to back and picks a new pattern when the copy runs out. SetPatterns
 * must be called before GetNextModuleType.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

 public class PatternDifficult
{
	public List<string> patterns = new List<string>();

	public PatternDifficult(params string[] list)
	{
		for(int i = 0; i < list.Length; i++)
		{
			patterns.Add(list[i]);

		}
	}
}

public class PatternDifficultHanlder
{
	private List<PatternDifficult> patternsDifficultList;

	private List<PatternDifficult> patternsDifficultListAvailable;
	
	private List<string> currentPattern;

	private int currentIndex;
	private int total;

	public PatternDifficultHanlder()
	{
		currentPattern = new List<string>();
	}

	public void SetPatterns(List<PatternDifficult> patternsDifficultList)
	{
		this.patternsDifficultList = patternsDifficultList;

		patternsDifficultListAvailable = new List<PatternDifficult>();

		SetNextRandomPattern();

	}

	public void SetNextRandomPattern()
	{
		if(patternsDifficultListAvailable.Count == 0)
		{
			for(int i = 0; i < patternsDifficultList.Count; i++)
			{
				patternsDifficultListAvailable.Add(patternsDifficultList[i]);
			}
		}

		int randomPatternIndex = UnityEngine.Random.Range(0, patternsDifficultListAvailable.Count);

		List<string> tmpPatterns = patternsDifficultListAvailable[randomPatternIndex].patterns;

		// Copies the names so that removing the served ones leaves the stored pattern intact.
		currentPattern = new List<string>();

		for(int i = 0; i < tmpPatterns.Count; i++)
		{
			currentPattern.Add(tmpPatterns[i]);
		}

		patternsDifficultListAvailable.RemoveAt(randomPatternIndex);
	
	}

	public string GetNextModuleType()
	{
		string nextModuleType = string.Empty;

		if(currentPattern.Count == 0)
		{
			SetNextRandomPattern();
		}
		int index = 0;
			nextModuleType = currentPattern[index];
			currentPattern.RemoveAt(index);

		return nextModuleType;

	}
}
