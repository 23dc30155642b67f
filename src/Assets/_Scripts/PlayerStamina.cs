using UnityEngine;

public class PlayerStamina : MonoBehaviour {

    public GUIStamina guiStamina;
    private float fullStamina = 1;
    public float stamina = 1;



    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// Clamps stamina to the range 0 to 1. A negative amount drains it.
    /// </summary>
    public void addStamina(float amount) {
        stamina += amount;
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
