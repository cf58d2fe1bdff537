/*
 * Stuns the enemy: Enter flags it, shows the marker and queues a return to Idle after 3 seconds.
 * Exit drops queued callbacks, hides the marker and clears the flag.
 */
using UnityEngine;

//状态4
public class Enemy_Coma : _State<Enemy>
{

    public override void Enter()
    {
        base.Enter();
        Target.iscoma = true;
        Target.isComa();
        Target.gameTimer.register(3f, new CallBack0(() =>
        {
            Target.ChangeType(EnemyType.Idle);
        }));
    }

    public override void Excute()
    {
        base.Excute();
     
    }

    public override void Exit()
    {
        base.Exit();
        //清空计时器
        Target.ClearTimer();
        Target.coma.localScale = Vector2.zero;
        Target.iscoma = false;
    }
}
