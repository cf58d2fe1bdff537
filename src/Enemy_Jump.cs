/*
 * Enter launches the enemy with a random upward speed between 3 and 5 and 1.5 horizontally toward
 * its facing side. Excute returns to Idle as soon as isGround is true.
 */
using UnityEngine;

//状态2
public class Enemy_Jump : _State<Enemy>
{

    public override void Enter()
    {
        base.Enter();
        //勇士在y轴方向上跳3到5个单位
        float jump = Random.Range(3f, 5f);
        Target.Junp(jump);
    }

    public override void Excute()
    {
        base.Excute();
        //着地后进入站立状态idle
        if (Target.isGround)
        {
            Target.ChangeType(EnemyType.Idle);
        }
    }

    public override void Exit()
    {
        base.Exit();
        //清空计时器
        Target.ClearTimer();
    }


}
