/*
 * Enter picks a random walk length between 1.1 and 6 seconds before returning to Idle. Excute
 * walks toward the facing side at 1 unit per second and runs Check to turn at obstacles.
 */
using UnityEngine;

//状态3
public class Enemy_Move : _State<Enemy>
{

    public override void Enter()
    {
        base.Enter();
        //随机移动
        float r = Random.Range(1.1f, 6f);
        Target.gameTimer.register(r, new CallBack0(() =>
        {
            Target.ChangeType(EnemyType.Idle);
        }));
    }


    public override void Excute()
    {
        base.Excute();
        //设置移动
        Vector2 vec = new Vector2(Target.IsRight , Target.body.velocity.y);
        Target.Move(vec);
        Target.Check();
    }

    public override void Exit()
    {
        base.Exit();
        //清空计时器
        Target.ClearTimer();
    }
}
