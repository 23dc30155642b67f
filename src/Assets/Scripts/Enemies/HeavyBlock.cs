/*
 * Moves a block back and forth along a list of destination transforms with iTween, and lets it
 * hurt or be broken by the player. Start detaches the destinations so they stay in place while the
 * block moves, then starts the first tween. Each finished tween picks the next index, walking
 * forward to the last point, where the camera rumbles if the block is visible, and then back to
 * the first. With fewer than two points it never moves. Contact hurts a player who is not in the
 * attack state, and a destroyable block is destroyed by an attacking player.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeavyBlock : ObsatacleBase
{
    public List<Transform> destinations;
    public int currentDest;

    int totalDest;

    bool isBack;

    GameLogic gameLogic;

    public HeavyBlock()
    {

    }
    // Use this for initialization
    void Start()
    {
        gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
        character = GameObject.Find("Character").GetComponent<Character>();
        GetComponent<Rigidbody2D>().isKinematic = true;

        for (int i = 0; i < destinations.Count; i++)
        {
            destinations[i].parent = null;
        }

        Activate();

    }


    void InitTween()
    {
        GetComponent<Rigidbody2D>().isKinematic = true;
        totalDest = destinations.Count;

        if (totalDest > 1)
        {
            SetNextDestination();
        }
    }

    void SetNextDestination()
    {
        if (isBack == false)
        {
            // With three points and currentDest starting at 0, the targets go 1, 2, 1, 0, 1, 2 and
            // so on. Each end point is reached once per pass.
            if (currentDest == totalDest - 1)
            {
                if (gameObject.GetComponent<Renderer>().isVisible)
                {
                    gameLogic.gameCamera.DoRumble(2, 0.3f);
                }

                currentDest--;
                isBack = true;

            }
            else
            {
                currentDest++;
            }
        }
        else if (currentDest == 0)
        {
            isBack = false;
            currentDest++;
        }
        else
        {
            currentDest--;
        }

        iTween.MoveTo(gameObject, iTween.Hash("position", destinations[currentDest], "easeType", "easeInQuart", "speed", 7f, "oncomplete", "OnTweenComplete"));
    }

    public void Activate()
    {
        InitTween();
    }

    void OnTweenComplete()
    {
        SetNextDestination();
    }


    void OnCollisionStay2D(Collision2D collision)
    {
        if (used) return;

        if (collision.gameObject.tag.Equals("Player"))
        {
            if (isDangerous && !(character.FSM.currentState is CharacterMoveAttackState))
            {
                character.loseLife();
                // A trigger collider gets no collision callbacks. So after the first hit,
                // OnCollisionStay2D stops firing, instead of taking a life every physics step
                // while the player stays in contact.
                GetComponent<Collider2D>().isTrigger = true;
            }

            if (isDestroyable && character.FSM.currentState is CharacterMoveAttackState)
            {
                DestroyThisObject();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
