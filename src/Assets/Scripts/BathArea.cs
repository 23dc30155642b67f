using UnityEngine;

public class BathArea : MonoBehaviour {
	public LandingTarget landingTarget;
	public ChemicalBath chemicalBath;
	// Use this for initialization
	void Start () {
	
	}
	
	void ResetValues(){
		chemicalBath.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Deactivating the area reactivates its bath object.
	/// </summary>
	void Deactive()
	{
		ResetValues ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
