/*
 * Shows one of five result images with its matching text for an index from 0 to 4. Awake fills
 * both lists in the same order, so one index selects the image and the message together.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResultMessage : MonoBehaviour {
	
	public GameObject resultImageGO_0;
	public GameObject resultImageGO_1;
	public GameObject resultImageGO_2;
	public GameObject resultImageGO_3;
	public GameObject resultImageGO_4;
	public GUIText guiTextResult;

	public List<GameObject> resultList = new List<GameObject>();
	List<string> resultMessages = new List<string>();

	void Awake () {

		resultList.Add( resultImageGO_0 );
		resultList.Add( resultImageGO_1 );
		resultList.Add( resultImageGO_2 );
		resultList.Add( resultImageGO_3 );
		resultList.Add( resultImageGO_4 );

		resultMessages.Add("YOU PLAY LIKE A MONKEY!");
		resultMessages.Add("YOU NEED WIRE GLASSES!");
		resultMessages.Add("YOU KNOW HOW TO FART!");
		resultMessages.Add("YOU ARE A FARTY HERO!");
		resultMessages.Add("YOU ARE A FARTY KING!");
	}
	

	public void SetResultMessage( int resultNum ) {
		// Only the chosen image is activated and the others keep their current state; an index
		// outside 0 to 4 throws.
		resultList[ resultNum ].SetActive(true);
		guiTextResult.text = resultMessages[resultNum];
	}
	
	// Update is called once per frame
	void Update () {
	}
}
