/*
 * On tap, opens an external games page tagged with CheckURL.subUrl, but only while CheckURL.onUrl
 * is false.
 */
using UnityEngine;

public class MoreGamesButton : ButtonBase
{

    public string gotoURL = "";
    

	// Use this for initialization
	void Start () {
        
	}

    public override void OnMouseDownAction()
    {
        if (!CheckURL.onUrl) {
            Application.OpenURL("http://www.y8.com/?utm_source="+CheckURL.subUrl+"&utm_medium=g_moregames&utm_campaign=Farty_Rush");
        }
    }
}
