/*
 * At startup it reads the host from the page address the player runs in and loads the
 * onPiracyGoToScene scene unless the host equals urlToCheck1 or urlToCheck2.
 */
using UnityEngine;

public class SiteLock : MonoBehaviour {
 public string urlToCheck1 = "";
 public string urlToCheck2 = "";
 public string onPiracyGoToScene = "hacked";    
 
	// Use this for initialization
	void Start () {

		bool srcCode = false;

		string absUrl = Application.absoluteURL;
		string[] urlParts = absUrl.Split('/');
		string domain = urlParts[2];
		if (domain != urlToCheck1 && domain != urlToCheck2){
			srcCode = true;
		}
		if(srcCode)
			Application.LoadLevel(onPiracyGoToScene);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
