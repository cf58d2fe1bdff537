/*
 * Wall that falls once the player touches it: the collision frees its vertical movement, then
 * Update counts a 0.1 second timer down and schedules destruction three seconds later.
 */
using UnityEngine;

public class WallControl : MonoBehaviour {

    Rigidbody2D rb;
    float time;
    float timer = 0.1f;
    public bool isDown = false;
    int i = 0;
	// Use this for initialization
	void Start () {
        rb = transform.GetComponent<Rigidbody2D>();

	}
    /// <summary>
    /// 碰撞的时候解除刚体的竖直冻结，使其掉落并销毁
    /// </summary>
    /// <param name="other"></param>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.CompareTag("Player")&& isDown == false)
        {
            
            // Inverting only the Y flag leaves X position and rotation frozen.
            rb.constraints = ~(RigidbodyConstraints2D.FreezePositionY);

            isDown = true;
            
        }
        
        
    }
	
	// Update is called once per frame
	void Update () {
	    if (isDown==true)
        {
            
            timer -= Time.deltaTime;
            // Because time stays 0, this fires once timer drops to zero or below.
            if (timer <= time)
            {
                time = 0f;
                isDown = false;
                Destroy(gameObject, 3);
            }
        }
	}
}
