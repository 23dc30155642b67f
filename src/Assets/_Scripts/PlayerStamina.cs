using UnityEngine;

public class PlayerStamina : MonoBehaviour {

    public GUIStamina guiStamina;
    private float fullStamina = 1;
    public float stamina = 1;



    // Use this for initialization
    void Start () {
	
	}

    public void addStamina(float newValue) {
        stamina += newValue;
        if (stamina < 0) {
            stamina = 0;
        }
        else if (stamina >= 1) {
            stamina = 1;
        }
    }


	
	// Update is called once per frame
	void Update () {
	
	}
}
