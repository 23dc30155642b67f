using UnityEngine;

public class Cactus : ObsatacleBase
{
    public Cactus()
    {

    }
    // Use this for initialization
    void Start()
    {
        character = GameObject.Find("Character").GetComponent<Character>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
