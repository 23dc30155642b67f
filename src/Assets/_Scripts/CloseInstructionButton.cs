using UnityEngine;

public class CloseInstructionButton : ButtonBase
{

    public HowToPlay howToPlayScree;
    private bool used;

	// Use this for initialization
	void Start () {
	
	}

    public override void OnMouseDownAction() {
        if(used) {
            return;
        }

        used = true;
        howToPlayScree.Close();
    }



	// Update is called once per frame
	void Update () {
	
	}
}
