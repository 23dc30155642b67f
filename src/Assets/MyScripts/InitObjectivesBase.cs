using UnityEngine;

public class InitObjectivesBase : MonoBehaviour {

	public InitObjectives initObjectives;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Lets the base area toggle the linked panel, the same as clicking the panel itself.
	/// </summary>
	public void OnMouseDown() {
		if ( initObjectives.isOpen ) {
			initObjectives.Close();	
		} else {
			initObjectives.Open();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
