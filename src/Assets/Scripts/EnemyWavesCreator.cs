using UnityEngine;

public class EnemyWavesCreator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void SetActive()
	{
	}
	
	public void SetInactive()
	{
	
	}

	// Update is called once per frame
	void Update () {
	}

   
}
