/*
 * A main-menu button that locks all menu buttons and spawns the help prefab at the origin, giving
 * its HowToPlay component the menu reference.
 */
using UnityEngine;

public class InstructionsButton : ButtonBase {

    public MainMenuScreen mainMenu;
    public GameLogic gameLogic;
    private bool used;
    public Transform helpPrefab;

    // Use this for initialization
    void Start() {
        gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
    }

    public override void OnMouseDownAction() {

        mainMenu.lockAllButtons();
        Transform help = Instantiate(helpPrefab, new Vector3(0, 0, 0), Quaternion.identity) as Transform;
        help.parent = null;
        // The prefab must carry a HowToPlay component, or this line throws.
        help.gameObject.GetComponent<HowToPlay>().mainMenu = mainMenu;
    }

    // Update is called once per frame
    void Update() {

    }
}
