/*
 * Starts an attack: setting isAttack lets Enemy.Update move the bullet that Idle has just created.
 * Each level then sets the flight direction dir and queues a 0.5-second follow-up. Exit drops any
 * pending callback, but isAttack stays true until the bullet expires.
 */
using UnityEngine;

//状态1
public class Enemy_Attack : _State<Enemy>
{
    public override void Enter()
    {
        base.Enter();
        Target.isAttack = true;
        switch (Target.lvType)
        {
            // Lv1 sets no direction and queues no follow-up.
            case EnemyLv.Lv1:
                break;
            case EnemyLv.Lv2:
                // Fires toward the facing side, then after 0.5 seconds turns around and walks
                // away.
                Target.dir = Target.IsRight;
                Target.gameTimer.register(0.5f, new CallBack0(() =>
                {
                    Target.Flip();
                    Target.ChangeType(EnemyType.Move);
                }));
                break;
            case EnemyLv.Lv3:
                // Lv3 leaves dir at its previous value.
                Target.gameTimer.register(0.5f, new CallBack0(() =>
                {
                    Target.Flip();
                    Target.ChangeType(EnemyType.Idle);
                }));
                break;
            case EnemyLv.lv4:
                // Lv4 always fires right and Lv5 always fires left, whatever the facing.
                Target.dir = 1;
                Target.gameTimer.register(0.5f, new CallBack0(() =>
                {
                    Target.ChangeType(EnemyType.Idle);
                }));
                break;
            case EnemyLv.Lv5:
                Target.dir = -1;
                Target.gameTimer.register(0.5f, new CallBack0(() =>
                {
                    Target.ChangeType(EnemyType.Idle);
                }));
                break;
            case EnemyLv.Lv6:
                Target.dir = Target.IsRight;
                Target.gameTimer.register(0.5f, new CallBack0(() =>
                {
                    Target.ChangeType(EnemyType.Idle);
                }));
                break;
            default:
                break;
        }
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
    }
}
