/*
 * Marks the enemy dead and disables its Collider2D. It queues no transition.
 */
using UnityEngine;

//状态5
public class Enemy_Die : _State<Enemy>
{

    public override void Enter()
    {
        base.Enter();
        Target.IsDie = true;
        Debug.Log("踩死敌人");
        //让boss失活，碰撞器
        Target.GetComponent<Collider2D>().enabled = false;
    }

    public override void Excute()
    {
        base.Excute();

    }

    public override void Exit()
    {
        base.Exit();
    }
}
