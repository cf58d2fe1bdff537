/*
 * Falling trap. Each frame it checks a 0.3 by 3 box below its start position for colliders on the
 * Player layer. On a hit it frees vertical movement on its Rigidbody2D, while X position and
 * rotation stay frozen. Draw outlines the same box in red with Debug.DrawLine.
 */
using UnityEngine;

public class Trap_down : MonoBehaviour
{
    Vector2 pos;
    Transform player;
    Rigidbody2D rb;
    Vector2 pointUp;
    float bodyw = 0.3f;
    float bodyh = 3;
    private void Start()
    {
        pos = transform.position;
        player = Manager.Instance.player.transform;
        rb = GetComponent<Rigidbody2D>();
        pointUp = transform.position;
        // The box is centred 1.5 below the trap and is 3 tall, so it runs from the trap's start
        // height down to 3 units below.
        pointUp.y -= 1.5f;
    }
  

    private void Update()
    {
        Isplayer();
    }

    private void Isplayer()
    {
        Draw(pointUp, bodyw, bodyh);
        // Shifting 1 by the layer index makes a mask with only the Player layer set.
        Collider2D[]  colliders =  Physics2D.OverlapBoxAll(pointUp, new Vector2(bodyw,bodyh), 0, 1 << LayerMask.NameToLayer("Player"));
        if (colliders.Length>0)
        {
            // The bitwise complement sets every constraint flag except FreezePositionY, so X
            // position and rotation are frozen and Y is free.
            rb.constraints = ~RigidbodyConstraints2D.FreezePositionY;
        }   
    }

    void Draw(Vector2 point, float w, float h)
    {
        Vector2 leftup = new Vector2(point.x - w / 2, point.y + h / 2);
        Vector2 rightup = new Vector2(point.x + w / 2, point.y + h / 2);
        Vector2 leftbttom = new Vector2(point.x - w / 2, point.y - h / 2);
        Vector2 rightbottom = new Vector2(point.x + w / 2, point.y - h / 2);
        Debug.DrawLine(leftup, rightup, Color.red);
        Debug.DrawLine(leftbttom, rightbottom, Color.red);
        Debug.DrawLine(leftup, leftbttom, Color.red);
        Debug.DrawLine(rightup, rightbottom, Color.red);

    }
}
