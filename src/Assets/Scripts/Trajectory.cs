/*
 * Shows a predicted path as seven dot objects. Start spawns them at shrinking sizes,
 * DrawTrajectory places them along a parabola from a start position and velocity, and Inactive
 * destroys them.
 */
using UnityEngine;

public class Trajectory : MonoBehaviour {
	public Transform trajectoryPoint;
	public Transform[] Pixels;
	private Vector2 gravity;

	// Use this for initialization
	void Start () {
		Pixels = new Transform[7];
		for(int i =0; i< Pixels.Length;i++)
		{
			Transform currentPixel = Instantiate(trajectoryPoint, new Vector3(0,0,0), Quaternion.identity) as Transform;
			
			currentPixel.parent = null;
			// Scales run 1, 0.95, … down to 0.7 for the seventh dot.
			float scale =1 - 0.05f*i; 
			currentPixel.localScale = new Vector3(scale, scale, scale);
			
			Pixels[i]	= currentPixel;
		}
		
		gravity = Physics2D.gravity;
	}
	
	public void Active()
	{
		for(int i =0; i< Pixels.Length;i++)
		{
			Pixels[i].gameObject.SetActive(true);
		}
	}
	public void Inactive()
	{
		for(int i =0; i< Pixels.Length;i++)
		{
			Destroy(Pixels[i].gameObject);
		}
	}
	
	public void DrawTrajectory(Vector3 initVelocity, Vector3 InitialPos)
	{
		float ti = 0;
		
		for(int i=0;i<Pixels.Length;i++)
		{
			// Dot i sits at time 0.13·i: x = vx·t + x0 and y = vy·t − 10·t² + y0. For example,
			// with v = (5, 8), dot 1 is offset by (0.65, 0.871).
			Pixels[i].transform.position = new Vector3(initVelocity.x *ti + InitialPos.x, initVelocity.y * ti + -10 *ti * ti + InitialPos.y, 0);
			
			ti = 0.13f * (i + 1);
		}
	}
}
