using System.Collections.Generic;
using Random = UnityEngine.Random;
using UnityEngine;

/// <summary>
/// Hands out modules of one type at random, without repeats until the available list runs out.
/// </summary>
public class ModulesHandler
{
		public List<GameModule> moduleList;
		public List<GameModule> moduleListAvailable;
		public List<GameModule> moduleListWaiting = new List<GameModule> ();

		public ModulesHandler (List<GameModule> _moduleList)
		{
				this.moduleList = _moduleList;
				this.moduleListAvailable = _moduleList;
		
				for (int i = 0; i < this.moduleList.Count; i ++)
						 this.moduleList[i].modulesHandler = this;	
		}
		//Retorna o módulo
		public GameModule GetModule ()
		{
				// Verifica se todos os módulos foram usados pelo menos uma vez
				// para colocar todos de novo nos avalaiáveis
				if (this.moduleListAvailable.Count == 0)
						this.moduleListAvailable = this.moduleListWaiting;
		
				// The integer overload of Random.Range excludes the maximum. If Count is 0, it
				// returns 0 and the indexing below throws.
				int index = Random.Range (0, this.moduleListAvailable.Count);
		
				GameModule module = this.moduleListAvailable [index];
		
				this.moduleListAvailable.RemoveAt (index);
		
				return module;
		}
		//Sinaliza que o módulo está pronto para ser usado
		public void NotifyModuleReadyToUse (GameModule gameModule)
		{
				this.moduleListWaiting.Add (gameModule);	
		}
		
		
}
