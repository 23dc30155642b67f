/*
 * Keeps a row of ground pieces scrolling without end by recycling them: Start fills the modules
 * list, and Update moves the leftmost piece to the right end once the camera has left it behind.
 * With exactly one template in modulesToUse, Start clones it totalOnScreen times, side by side by
 * renderer width; otherwise the templates themselves are used in list order. The list stays
 * ordered left to right, so index 0 is the piece to recycle and the last index is the piece to
 * append after.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndlessModulesCreator : MonoBehaviour
{

    public int totalOnScreen = 5;
    public int diferentsModules  = 1;
    public int totalInitModules = 1;
	public float outDistance = 60;
    public List<Transform> modulesToUse = new List<Transform>();
    public List<Transform> modules = new List<Transform>();
    

    // Use this for initialization
    void Start()
    {
        // Overwritten from the list size, so the inspector value for diferentsModules has no
        // effect.
        diferentsModules = modulesToUse.Count;

        if (diferentsModules == 1)
        {
            

            // Create Modules on Start
            for (int i = 0; i < totalOnScreen; i++)
            {
                Vector3 pos = modulesToUse[0].position;
                pos.x = pos.x + (modulesToUse[0].gameObject.GetComponent<Renderer>().bounds.size.x * i);
                Transform module = Instantiate(modulesToUse[0], pos, Quaternion.identity) as Transform;
                module.parent = null;
                modules.Add(module);
                
            }

        }
        else
        {
            for (int i = 0; i < modulesToUse.Count; i++)
            {
                modules.Add(modulesToUse[i]);
            }

           
        }

    }

    // Update is called once per frame
    void Update()
    {
		if (this.modules[0].position.x < Camera.main.transform.position.x - this.outDistance)
        {

            Transform firstModule = this.modules[0];

            Vector3 pos = this.modules[this.modules.Count-1].position;
            // Places the recycled piece's center half its own width past the last piece's right
            // edge, pulled back 0.4 so the pieces overlap; e.g. last at x=40 with widths 10 and 10
            // gives 40+5+5-0.4 = 49.6.
            pos.x = pos.x + (this.modules[this.modules.Count-1].GetComponent <Renderer>().bounds.size.x/2) + (firstModule.gameObject.GetComponent<Renderer>().bounds.size.x/2) - 0.4f;
            pos.y = firstModule.position.y;
            

            this.modules.RemoveAt(0);
            this.modules.Add(firstModule);

            
			firstModule.position = pos;
            
        }

       
    }
}
