using UnityEngine;

/// <summary>
/// The pooled swing placed on the player: on its first frame the enemies within reach are defeated
/// and counted in Manager.EnemyCount; after the swing it goes back to the ObjectPool.
/// </summary>
public class Attack : MonoBehaviour
{
    public Animator animator;
    public Vector2 reach = new Vector2(2, 1);
    public float swing = 0.3f;
    float timer;

    private void Update()
    {
        // A recycled swing waits at zero scale until the pool hands it out again.
        if (transform.localScale == Vector3.zero)
        {
            return;
        }
        if (timer == 0)
        {
            foreach (Collider2D c in Physics2D.OverlapBoxAll(transform.position, reach, 0, 1 << LayerMask.NameToLayer("Enemy")))
            {
                c.GetComponent<Enemy>().ChangeType(EnemyType.Die);
                Manager.Instance.EnemyCount++;
            }
        }
        timer += Time.deltaTime;
        if (timer >= swing)
        {
            timer = 0;
            ObjectPool.Instance.RecyleObj(gameObject);
        }
    }
}
