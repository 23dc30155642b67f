/*
 * Rebuilds a row of heart icons from a prefab. Each UpdateHearths call destroys every existing
 * heart, then creates the requested number side by side near the top-left of the screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIHearths : MonoBehaviour {

    public Transform heartPrefab;

    public List<GUITexture> hearthsList = new List<GUITexture>();

    // Use this for initialization
	void Start () {
	
	}

    private void RemoveAll() {
        while (hearthsList.Count > 0) {
            Destroy(hearthsList[0].gameObject);
            hearthsList.RemoveAt(0);
        }
    }

    public void UpdateHearths(int total) {

        // Clearing first means the argument is the total to show, not an increment.
        RemoveAll();

        for(int i=0;i<total;i++){
            //create new hearth
            Transform heart = Instantiate(heartPrefab, new Vector3(0,1,0), Quaternion.identity) as Transform;

            GUITexture heartTexture = heart.GetComponent<GUITexture>();
            // Each heart is 40 by 33 px and shifted 40 px per index, so total 3 gives insets at x
            // 0, 40 and 80, dropped 40 px from the anchor.
            heartTexture.pixelInset = new Rect(40 * i, -40, 40, 33);

            //add to the list
            hearthsList.Add(heartTexture);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
