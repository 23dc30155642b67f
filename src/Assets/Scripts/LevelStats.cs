/*
 * Holds stat key names and a static diamond total that each energy power-up increments at start.
 */
using UnityEngine;

public class LevelStats : MonoBehaviour
{
	public const string POINTS_KEY = "points";
	public const string DIAMONDS_COLLECTED_KEY = "diamondsCollected";
		
	public static int totalDiamonds = 0;
	
	private void Start ()
	{
	}

	private void Update ()
	{
	}
}
