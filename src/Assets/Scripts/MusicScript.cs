/*
 * Keeps one music object across scenes: the first copy sets GameLogic.musicLoaded and persists,
 * and later copies destroy themselves.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour
{
    void Awake()
    {
        if (GameLogic.musicLoaded == true)
        {
            Destroy(this.gameObject);
        }
        else
        {
            GameLogic.musicLoaded = true;
            DontDestroyOnLoad(this.transform.gameObject);
        }
    }

    void Update()
    {
    }
}
