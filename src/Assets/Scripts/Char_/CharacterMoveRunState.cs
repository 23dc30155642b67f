/*
 * Puts the character into normal running. Enter sets eatAnimAvailable, activates the controller's
 * game object and the controller itself, starts it running right and caches the landed trigger.
 * Exit clears eatAnimAvailable again.
 */
using UnityEngine;

public class CharacterMoveRunState : FSMState<Character>
{
    public CharacterIsLandedDetector landedDetector;

    public CharacterMoveRunState()
    {

    }

    public override void Enter()
    {
        this.Owner.eatAnimAvailable = true;
        this.Owner.controller.gameObject.SetActive(true);
        this.Owner.controller.SetActive();
        this.Owner.controller.runRight();
        this.landedDetector =this.Owner.controller.landedTrigger;
    }

    public override void Execute()
    {
        
    }

    void CreateStepSmoke()
    {
        Transform smoke = Instantiate(this.Owner.smokeRunPrefab,this.Owner.smokeRunInitPos.position, Quaternion.identity) as Transform;
        smoke.parent = null;

    }

    public override void Exit()
    {
        this.Owner.eatAnimAvailable = false;
    }
}
