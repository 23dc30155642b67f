/*
 * A main-menu button that, once its tap animation finishes, locks all menu buttons and spawns the
 * about prefab at the origin, passing the menu reference to its AboutScreen.
 */
using UnityEngine;

public class AboutButton : ButtonBase {

    public MainMenuScreen mainMenu;
    public GameLogic gameLogic;
    private bool used;
    public Transform aboutPrefab;

    // Use this for initialization
    void Start() {
        gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
    }

    public override void OnMouseDownAction() {

        mainMenu.lockAllButtons();

        Transform about = Instantiate(aboutPrefab, new Vector3(0, 0, 0), Quaternion.identity) as Transform;
        // Detached from any parent so the screen sits at the scene root.
        about.parent = null;
        about.gameObject.GetComponent<AboutScreen>().mainMenu = mainMenu;
    }

    // Update is called once per frame
    void Update() {

    }
}
