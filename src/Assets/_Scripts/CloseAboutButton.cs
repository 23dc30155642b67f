using UnityEngine;

public class CloseAboutButton : ButtonBase
{

    public AboutScreen aboutScreen;
    private bool used;

    // Use this for initialization
    void Start()
    {

    }

    public override void OnMouseDownAction()
    {
        if (used)
        {
            return;
        }

        used = true;
        aboutScreen.Close();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
