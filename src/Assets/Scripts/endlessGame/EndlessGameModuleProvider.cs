/*
 * Holds nine inspector lists of modules, grouped by letter a to c and level 0 to 2, and after Init
 * returns a module for a two-character key such as "b1".
 */
using UnityEngine;
using System.Collections.Generic;

public class EndlessGameModuleProvider : MonoBehaviour 
{
	public List<GameModule> modules_A_D0;
	public List<GameModule> modules_A_D1;
	
	public List<GameModule> modules_A_D2;
	
	public List<GameModule> modules_B_D0;
	public List<GameModule> modules_B_D1;
	public List<GameModule> modules_B_D2;
	
	public List<GameModule> modules_C_D0;
	public List<GameModule> modules_C_D1;
	public List<GameModule> modules_C_D2;
	
	/// <summary>
	/// Maps each key to a ModulesHandler, which decides which module from its list is returned.
	/// </summary>
	public Dictionary<string, ModulesHandler> modulesDictionary = new Dictionary<string, ModulesHandler>();

	/// <summary>
	/// Init must run before any lookup; a second call throws, because Dictionary.Add rejects
	/// duplicate keys.
	/// </summary>
	public void Init()
	{
		//A
		modulesDictionary.Add("a0", new ModulesHandler(modules_A_D0) );
		modulesDictionary.Add("a1", new ModulesHandler(modules_A_D1) );
		modulesDictionary.Add("a2", new ModulesHandler(modules_A_D2) );
		//B
		modulesDictionary.Add("b0", new ModulesHandler(modules_B_D0) );
		modulesDictionary.Add("b1", new ModulesHandler(modules_B_D1) );
		modulesDictionary.Add("b2", new ModulesHandler(modules_B_D2) );
		//C
		modulesDictionary.Add("c0", new ModulesHandler(modules_C_D0) );
		modulesDictionary.Add("c1", new ModulesHandler(modules_C_D1) );
		modulesDictionary.Add("c2", new ModulesHandler(modules_C_D2) );
		
	}
	
	public GameModule GetGameModuleByType(string gameModuleType)
	{
		// An unknown key throws KeyNotFoundException.
		return modulesDictionary[gameModuleType].GetModule();   
	}
	
}
