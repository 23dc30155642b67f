/*
 * Moves a flying obstacle left at 6 units per second, but only while some camera renders it. It
 * destroys the obstacle after 4 seconds of visible time. The timer pauses while the obstacle is
 * off-screen, because Update skips everything when isActive is false.
 */
using UnityEngine;

public class CactusVolador : ObsatacleBase
{
    private bool isActive;
    private float timeElapsed;

    public CactusVolador()
    {
    }

    void Start()
    {
        character = GameObject.Find("Character").GetComponent<Character>();
    }

    void OnBecameVisible()
    {
        Debug.Log("IS VISIBLE");
        isActive = true;
    }

    void OnBecameInvisible()
    {
        isActive = false;
    }

    void Update()
    {
        if(isActive)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-6, 0);
            timeElapsed += Time.deltaTime;

            if (timeElapsed >= 4)
            {
                Destroy(gameObject);
            }
        }
    }
}
