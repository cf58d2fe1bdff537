using UnityEngine;

/// <summary>
/// An enemy's pooled shot; Enemy moves it along its dir. It keeps the enemy that fired it.
/// </summary>
public class Bullet : MonoBehaviour
{
    public Enemy enemy;

    public void InitEnemy(Enemy enemy)
    {
        this.enemy = enemy;
    }
}
