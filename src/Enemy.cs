/*
 * Runs one enemy through a six-state machine keyed by EnemyType, plus its ground checks, turning
 * and bullet flight. Awake builds the states, starts in Idle and picks a random facing. Each
 * frame, Update first moves any bullet in flight. Unless the Manager is stopped, it then refreshes
 * isGround, advances gameTimer and updates the state machine. The state classes call back into
 * Flip, Move, Junp, Check, InitBullet and ClearTimer, and they queue their delayed transitions on
 * gameTimer. FixedUpdate zeroes velocity after a landing, using the height that LateUpdate
 * recorded.
 */
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Selects which branch each state's Enter runs in its switch, so one class covers every level
    /// variant.
    /// </summary>
    public EnemyLv lvType;
    [HideInInspector]
    public Rigidbody2D body;
    [HideInInspector]
    public Animator ani;
    /// <summary>
    /// Set to the child named "checkGround" in Awake; IsGround centres its probe box there, so the
    /// prefab needs that child.
    /// </summary>
    private Transform checkGroundTf;
    /// <summary>
    /// 状态机的字典，管理状态机中的所有状态
    /// </summary>
    public Dictionary<EnemyType, _State<Enemy>> dic;
    public GameTimer gameTimer;
    /// <summary>
    /// 状态机
    /// </summary>
    public _StateMachine<Enemy> machine;
    public bool isGround;//勇士是否落地
    private Vector2 point;
    private Vector2 size;
    /// <summary>
    /// w and h size both the ground probe box in IsGround and its debug outline.
    /// </summary>
    private float w = 0.15f;//盒子的大小
    private float h = 0.15f;

    /// <summary>
    /// 获取当前人物的朝向。
    /// 如果为1 则朝向右(右就是游戏场景里的右面) 
    /// 如果为-1 则朝向左
    /// </summary>
    public float IsRight
    {
        get
        {
            // Mathf.Sign returns 1 for zero as well, so a zero x scale counts as facing right;
            // Flip and Awake keep scale.x at 1 or -1.
            return Mathf.Sign(transform.localScale.x);
        }
    }
    /// <summary>
    /// Enemy初始化
    /// </summary>
    private void Awake()
    {
        body = GetComponent<Rigidbody2D>();
        ani = GetComponent<Animator>();
        checkGroundTf = transform.Find("checkGround");
        // Update advances this timer every frame that isn't stopped; the states queue their
        // delayed transitions on it.
        gameTimer = new GameTimer();


        //初始化六种状态
        dic = new Dictionary<EnemyType, _State<Enemy>>();
        dic.Add(EnemyType.Idle, new Enemy_Idle());
        dic.Add(EnemyType.Move, new Enemy_Move());
        dic.Add(EnemyType.Jump, new Enemy_Jump());
        dic.Add(EnemyType.Attack, new Enemy_Attack());
        dic.Add(EnemyType.Coma, new Enemy_Coma());
        dic.Add(EnemyType.Die, new Enemy_Die());
        //初始化状态机
        machine = new _StateMachine<Enemy>(this);
        //默认是站立状态
        machine.SetCurrentState(dic[EnemyType.Idle]);
        // With w and h at 0.15, size becomes (0.15, 0.05).
        size = new Vector2(w, h - 0.1f);
        m = Manager.Instance;
        // coma must be assigned in the Inspector, because its Animator is read here during Awake.
        comaAnim = coma.GetComponent<Animator>();
  

        pool = ObjectPool.Instance;

        //随机朝向
        scale = transform.localScale;
        // The integer Random.Range excludes its upper bound, so a is 0 or 1 with even odds;
        // setting x to exactly ±1 discards any earlier magnitude.
        int a = Random.Range(0, 2);
        if (a == 0)
        {
            scale.x = -1;
        }
        else
        {
            scale.x = 1;
        }
        transform.localScale = scale;
    }
    private Manager m;
    /// <summary>
    /// 当前Boss是否死亡
    /// </summary>
    public bool IsDie;
    private Animator comaAnim;
    public Transform coma;
    public GameObject Bullet;
    private Vector3 scale;
    public ObjectPool pool;
    /// <summary>
    /// Set true by Enemy_Coma.Enter while the enemy is stunned, and cleared in its Exit.
    /// </summary>
    public bool iscoma;
    /// <summary>
    /// Boss反转
    /// </summary>
    public void Flip()
    {
        // Negates x of the live scale; the scale field keeps the result, and Junp reads it for
        // horizontal direction.
        scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }
    /// <summary>
    /// Height at the end of the previous frame, compared against the current height in FixedUpdate.
    /// </summary>
    private float Old_y;
    private void LateUpdate()
    {
        //在最后更新，保证u3d物理引擎已经执行完毕后，反弹效果更好
        Old_y = transform.position.y;
    }
    /// <summary>
    /// Seconds left in the current bullet's flight; both expiry and InitBullet reset it to 4.
    /// </summary>
    private float timer = 4f;
    public float r = 0.0001f;

    /// <summary>
    /// 攻击方向
    /// </summary>
    public float dir;
    /// <summary>
    /// True from Enemy_Attack.Enter until the bullet timer expires; Idle fires only while it is
    /// false, so each enemy has at most one bullet flying.
    /// </summary>
    public bool isAttack;
    private void Update()
    {
        //勇士攻击
        if (isAttack)
        {
            // Counts down only while a bullet flies: a bullet fired at t=0 expires once about 4
            // seconds of frames have passed.
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                timer = 4;
                isAttack = false;
                // The effect spawns at the bullet's last position under the enemy's parent and is
                // kept in tx, so the next InitBullet can return it to the pool.
                tx =pool.GetObj("BulletTX", this.Bullet.transform.position, transform.parent);
                tx.GetComponent<ParticleSystem>().Play();
                pool.RecyleObj(Bullet);
            }
            // Moves 1.5 units per second along dir; with dir -1 at 60 frames per second, that is
            // 0.025 left per frame.
            Vector3 v = Vector3.right * dir * Time.deltaTime*1.5f;
            Attack(v);
        }

        // Sits below the bullet block, so a flying bullet keeps moving while the game is stopped;
        // ground checks, timers and states freeze.
        if (m.isStop) return;

        

        // Refreshed before the machine update, so Enemy_Jump reads this frame's ground state.
        isGround = IsGround();

        gameTimer.update(Time.deltaTime);

        machine.SmUpdate();
    }
    public GameObject tx;
    private RaycastHit2D hit1;
    /// <summary>
    /// When grounded and lower than at the last LateUpdate, velocity is zeroed, including its
    /// horizontal part, which halts the downward motion on landing.
    /// </summary>
    private void FixedUpdate()
    {
        //处理贴地面
        if (isGround)
        {
            //反弹效果，当勇士y轴反弹效果的时候
            if (Old_y > transform.position.y)
            {
                //速度修改为0，由于破坏引用关系，无法直接修改vect。x、vect.y，所以让vect整体为0
                body.velocity = Vector2.zero;
            }
            
        }
    }

    /// <summary>
    /// 显示晕眩标志
    /// </summary>
    public void isComa()
    {
        // Scale one shows the stun marker; Enemy_Coma.Exit sets it back to zero to hide it.
        coma.localScale = Vector2.one;
    }

    public void Attack(Vector3 v)
    {
        // v arrives already scaled by deltaTime from Update.
        this.Bullet.transform.position +=v;
    }

    public void InitBullet()
    {
        // Takes a "Bullet" from the pool at the enemy's position under m.lvObj and links it to
        // this enemy, then returns the previous impact effect and restarts the full 4-second
        // flight.
        Bullet=pool.GetObj("Bullet", transform.position,m.lvObj).gameObject;
        Bullet.GetComponent<Bullet>().InitEnemy(this);
        if (tx != null)
        {
            pool.RecyleObj(tx);
        }
        timer = 4;

    }
    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="v">方向</param>
    public void Move(Vector3 v)
    {
        // Multiplies by deltaTime itself, so v is in units per second; Enemy_Move passes IsRight
        // as x for 1 unit per second.
        transform.position += v * Time.deltaTime;   
    }

    /// <summary>
    /// 跳跃
    /// </summary>
    /// <param name="jump"></param>
    public void Junp(float jump)
    {
        // Gives 1.5 units per second horizontally in the direction of scale.x, plus the given
        // upward speed.
        body.velocity = new Vector2(scale.x*1.5f, jump);

    }

    public void ChangeType(EnemyType type)
    {
        machine.ChangeState(dic[type]);
    }
    /// <summary>
    /// 清空计时器
    /// </summary>
    public void ClearTimer()
    {
        // Replacing the timer drops every callback queued on the old one, because Update only
        // ticks the current instance; the states call this in Exit, so a transition queued by a
        // state that was left can't fire later.
        gameTimer=new GameTimer();
    }
    /// <summary>
    /// 检查是否触碰地面
    /// </summary>
    public bool IsGround()
    {
        //获取检查点xy坐标 用v2形式
        Vector2 p = checkGroundTf.position;

        //得到检查点  与地面碰撞器碰撞的碰撞信息 返回值是碰撞体，middle是一个中间的坐标点值
        Collider2D[] hits = Physics2D.OverlapBoxAll(p, new Vector2(w, h), 0, 1 << LayerMask.NameToLayer("Ground"));

        //获取和检查点距离 w和h的两个点
        Vector2 p01 = new Vector2(p.x - w / 2, p.y + h / 2);
        Vector2 p02 = new Vector2(p.x + w / 2, p.y + h / 2);
        Vector2 p03 = new Vector2(p.x - w / 2, p.y - h / 2);
        Vector2 p04 = new Vector2(p.x + w / 2, p.y - h / 2);

        //绘制之间的线 等于画个方形检查 
        Debug.DrawLine(p01, p02, Color.red);
        // These lines only outline the probe box in the Scene view and do not affect the result.
        Debug.DrawLine(p03, p04, Color.red);
        Debug.DrawLine(p01, p03, Color.red);
        Debug.DrawLine(p02, p04, Color.red);

        //当检查的碰撞器不为0，地面碰到，为1，反之没碰到，为0
        if (hits.Length > 0)
        {
            // Any collider on the Ground layer that overlaps the 0.15 by 0.15 box at checkGround
            // counts as ground.
            return true;
        }

        return false;

    }

    /// <summary>
    /// 勇士前方是否有东西
    /// </summary>
    public void Check()
    {

        //前方检查点
        Vector2 point = transform.position;
        //根据当前朝向获取point的点坐标
        point.x += IsRight * 0.1f;
        //碰撞的范围
        float w01 = 0.3f;
        float h01 = 0.08f;
        // The probe is 0.3 wide and 0.08 tall, centred 0.1 ahead of the pivot on the facing side;
        // the mask covers every layer except Enemy.
        Vector2 size01 = new Vector2(w01, h01);
        //检查范围内的碰撞体
        Collider2D[] hits01 = Physics2D.OverlapBoxAll(point, size01, 0, ~(1 << LayerMask.NameToLayer("Enemy")));
        //获取检查点中心上下左右点
        Vector2 p01 = new Vector2(point.x - w01 / 2, point.y + h01 / 2);
        Vector2 p02 = new Vector2(point.x + w01 / 2, point.y + h01 / 2);
        Vector2 p03 = new Vector2(point.x - w01 / 2, point.y - h01 / 2);
        Vector2 p04 = new Vector2(point.x + w01 / 2, point.y - h01 / 2);
        //检查点绘制线测试
        Debug.DrawLine(p01, p02, Color.red);
        Debug.DrawLine(p03, p04, Color.red);
        Debug.DrawLine(p01, p03, Color.red);
        Debug.DrawLine(p02, p04, Color.red);
        if (hits01.Length >= 1)
        {
            // The first collider in array order decides: Player ends the check without turning, a
            // "check" tag is passed over, and anything else triggers a single flip.
            for (int i = 0; i < hits01.Length; i++)
            {
                if (hits01[i].CompareTag("Player"))
                {
                    return;
                }
                //不是传送门时进行反转
                if (!hits01[i].CompareTag("check")) 
                {
                    Flip();
                    return;
                }
            }
            
        }
    }
}
