/*
 * Counts quick successive pickups: each ItemCollected within 0.6 s of the previous one raises
 * itemCombos, shows the matching combo message and adds stamina for combos 2 to 5. Update advances
 * the timer that ItemCollected resets.
 */
using UnityEngine;

public class ComboDetector : MonoBehaviour {

    public Character character;
    public float lastItemCollectedTimeElapsed = 0;

    public ComboMessage comboMessage2;
    int totalCollected = 0;
   public ComboMessage comboMessage3;
   public ComboMessage comboMessage4;
   public ComboMessage comboMessage5;

    public int itemCombos = 1;

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Only counts 2 to 5 do anything; higher combo counts show no message and give no stamina.
    /// </summary>
    private void ShowComboMessage(int comboNum) {
        if (comboNum == 2) {
            comboMessage2.gameObject.SetActive(true);
            comboMessage2.Show();
            character.gameLogic.guiStamina.ChangeStamina(0.2f);
        } else if (comboNum == 3) {
            comboMessage3.gameObject.SetActive(true);
            comboMessage3.Show();
            character.gameLogic.guiStamina.ChangeStamina(0.25f);
        } else if (comboNum == 4) {
            comboMessage4.gameObject.SetActive(true);
            comboMessage4.Show();
            character.gameLogic.guiStamina.ChangeStamina(0.4f);
        } else if (comboNum == 5) {
            comboMessage5.gameObject.SetActive(true);
            comboMessage5.Show();
            character.gameLogic.guiStamina.ChangeStamina(0.5f);
        }
    }

    public void ItemCollected() {
        // Example: pickups 0.5 s apart take itemCombos from 1 to 2 to 3; a gap over 0.6 s resets
        // it to 1 with no message, and that pickup starts the new chain.
        if (lastItemCollectedTimeElapsed <= 0.6f) {
            itemCombos++;
            if (itemCombos > 1) {
                ShowComboMessage(itemCombos);
            }
        } else {
            itemCombos = 1;
        }
        lastItemCollectedTimeElapsed = 0;
    }

	// Update is called once per frame
	void Update () {
        lastItemCollectedTimeElapsed += Time.deltaTime; 

	}
}
