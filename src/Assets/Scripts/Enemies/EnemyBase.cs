/*
 * Base for enemies, holding an FSM and a zone id. On init it runs the base setup and then, when
 * notifyDestroyedObject is set, registers itself with the game logic.
 */
using UnityEngine;

public class EnemyBase : DestroyableBase
{
    public FiniteStateMachine<EnemyBase> _FSM;
    public int zoneId;
   
    public EnemyBase()
    {
    }

    public override void InitObject()
    {
        base.InitObject();

        if (notifyDestroyedObject)
        {
            _gameLogic.SaveEnemyToList(this);
        }
    }

}
