/*
 * Idle decides what happens next according to lvType, mostly by queuing delayed transitions on
 * gameTimer. Idle.Exit replaces the timer, so any callback still pending when another state takes
 * over is dropped. Every frame, Excute runs Check so a standing enemy turns away from obstacles.
 */
using UnityEngine;

//Boss状态0-待机状态
public class Enemy_Idle : _State<Enemy>
{
    public override void Enter()
    {
        base.Enter();
        switch (Target.lvType)
        {
            case EnemyLv.Lv1:
                // Lv1 flips at 0.8 seconds, then starts walking at 1 second.
                AutoFlip();
                Target.gameTimer.register(1, new CallBack0(() =>
                {
                    Target.ChangeType(EnemyType.Move);
                }));
                break;
            case EnemyLv.Lv2:
                // After 1.5 seconds, fires if no bullet is flying; otherwise it walks instead.
                Target.gameTimer.register(1.5f, new CallBack0(() =>
                {
                    if (!Target.isAttack)
                    {
                        Target.InitBullet();
                        Target.ChangeType(EnemyType.Attack);
                    }
                    else
                    {

                        AutoFlip();
                        Target.ChangeType(EnemyType.Move);
                    }
                }));
                break;
            case EnemyLv.Lv3:
                Target.gameTimer.register(2, new CallBack0(() =>
                {
                    Target.ChangeType(EnemyType.Jump);
                }));
                break;
            case EnemyLv.lv4:
                // Lv4 and Lv5 wait 4 seconds, then fire only if the previous bullet has expired.
                Target.gameTimer.register(4f, new CallBack0(() =>
                {
                    if (!Target.isAttack)
                    {
                        Target.InitBullet();
                        Target.ChangeType(EnemyType.Attack);
                    }
                }));
                break;
            case EnemyLv.Lv5:
                Target.gameTimer.register(4f, new CallBack0(() =>
                {
                    if (!Target.isAttack)
                    {
                        Target.InitBullet();
                        Target.ChangeType(EnemyType.Attack);
                    }
                }));
                break;
            case EnemyLv.Lv6:
                // The integer range gives 0, 1 or 2 with equal odds: 2 checks ahead and jumps at
                // once, 1 flips at 0.8 seconds and walks at 2.5, and 0 fires after 0.5 seconds.
                int r = Random.Range(0, 3);
                Debug.Log(r);
                if (r == 2)
                {
                    Target.Check();
                    Target.ChangeType(EnemyType.Jump);
                }
                else if(r==1)
                {
                    AutoFlip();
                    Target.gameTimer.register(2.5f, new CallBack0(() =>
                    {
                        Target.ChangeType(EnemyType.Move);
                    }));
                }
                else if(r==0)
                {
                    Target.gameTimer.register(.5f, new CallBack0(() =>
                    { 
                        if (!Target.isAttack)
                        { 
                           Target.InitBullet();
                           Target.ChangeType(EnemyType.Attack);
                        }
                    }));
                }
                break;
            default:
                break;
        }
    }

    public void AutoFlip()
    {
        // Queues a single turn 0.8 seconds after Enter.
        Target.gameTimer.register(0.8f, new CallBack0(() =>
        {
            Target.Flip();
        }));
    }
    public override void Excute()
    {
        // Checks ahead before the base update, every frame.
        Target.Check();
        base.Excute();
    }

    public override void Exit()
    {
        base.Exit();
        //清空计时器
        Target.ClearTimer();
    }

}
