/*
 * Sizes a GUITexture to the full screen and tints it. The static isDay flag flips on each Start,
 * so one load gets the first color and the next gets a random other color.
 */
using UnityEngine;
using System.Collections.Generic;

public class Background : MonoBehaviour {
 public GUITexture guiTex;	
	public List<Color32> colorList = new List<Color32>();
	public static bool firstOpen = true;
	public static bool isDay = true;
	// Use this for initialization
	void Start () {
	
		guiTex.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
colorList.Add(new Color32(40,59,77,255));
colorList.Add(new Color32(1,47,54,255));
colorList.Add(new Color32(41,1,31,255));
colorList.Add(new Color32(51,28,28,255));
colorList.Add(new Color32(34,28,27,255));
colorList.Add(new Color32(41,18,31,255));
colorList.Add(new Color32(16,28,30,255));

		if(isDay){
			guiTex.color = colorList[0];
			isDay = false;
		}
		else{
			// The integer Random.Range excludes its upper bound, so id is 1 through 5 and index 6
			// is not picked here.
			int id = Random.Range(1,6);
			guiTex.color = colorList[id];
			isDay = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
