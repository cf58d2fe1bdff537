/*
 * Controls the 2D player character and its pet follower, sharing game state such as lives, fish,
 * spawn point, isStop and isDie through the Manager singleton. Each Update, unless Manager.isStop
 * is set, UpdateGame runs in a fixed order: body overlap for pickups, hazards and checkpoints, the
 * off-screen check, state and animation from the previous frame's flags, rising or falling from
 * lastPosY, enemy stomps, ground detection, input movement blocked by side probes, bridge
 * detection and jumping. LateUpdate then saves lastPosY, marks the jump apex and eases the pet
 * toward the player. A bridge is made a trigger while the player rises through it and made solid
 * again by Down and the fall checks.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    playerType type;
    private Rigidbody2D rb;
    private SpriteRenderer pSprite;
    public float speed = 2f;
    private float H;
    ObjectPool pool;
    bool isup;
    bool isGroundUp;
    private bool isGround = true;
    private bool isDown;
    private bool isJump;
    private bool GoWallR;
    private bool GoWallL;
    public float w = 1.5f, h = 0.7f;
    public float jumpSpeed = 5f;
    private float MaxH = 0.6f;
    private float MinH = 0.3f;
    bool isMax;
    private float lastPosY;
    Vector2 size;
    RaycastHit2D hit;
    public float dic;
    private Manager m;
    Transform checkUp, checkGroundTf, checkBody;
    Vector2 point;
    Transform player;
    private Collider2D c;
    public float bodyw = 0.7f, bodyh = 0.79f, Upw = 0.47f, Uph = 0.2f;
    bool isError;
    bool isWall;
    Vector2 dir;
    Transform Lpoint, Rpoint;
    float LastCy;
    private bool isEnemy;
    public bool IsStop;
    public float max_x;
    private MoveUI move;
    private JumpUI jump;
    UIJoystick stick;
    public Transform affter;
    public Vector3 offset;
    public SpriteAnimator sa;
    SpriteAnimator Petsa;
    float _PetX;

    #region unity回调函数
    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        checkGroundTf = transform.Find("checkGround");
        checkUp = transform.Find("checkGroundUp");
        checkBody = transform.Find("checkBody");
        Lpoint = transform.Find("chechL");
        Rpoint = transform.Find("chechR");
        pSprite = GetComponent<SpriteRenderer>();
        lastPosY = transform.position.y;
        hit = new RaycastHit2D();
        m = Manager.Instance;
        m.initSDK();
        player = transform;
        size = new Vector2(w, h);
        jump = GameObject.FindGameObjectWithTag("Canvas").GetComponentInChildren<JumpUI>();
        move = GameObject.FindGameObjectWithTag("Canvas").GetComponentInChildren<MoveUI>();
        m.player = this.gameObject;
        // The player starts at zero scale and with gravity off; nothing in this class restores
        // either.
        transform.localScale = Vector3.zero;
        pool = ObjectPool.Instance;
        rb.gravityScale = 0;
        sa = GetComponent<SpriteAnimator>();
        // affter must be set in the Inspector and carry a SpriteAnimator, since ShowPet uses it
        // right away along with Manager.isPet and petImgArr.
        Petsa = affter.GetComponent<SpriteAnimator>();
        ShowPet();
    }
    /// <summary>
    /// Shows the pet chosen on the home screen (Manager.isPet) beside the cat, or hides it; StartUI
    /// calls it again when play starts.
    /// </summary>
    public void ShowPet()
    {
        //判定是否显示在UI界面中
        if (!m.isPet)
        {
            Petsa.transform.localScale = Vector2.zero;
        }
        else
        {
            Petsa.transform.localScale = new Vector3(0.4f, 0.4f, 1);
        }
        // Because Petsa sits on affter, _PetX is 0.4 when the pet is shown and 0 when hidden;
        // LateUpdate flips the pet by negating it.
        _PetX = affter.localScale.x;
        Petsa.Frames = m.petImgArr;
    }
    // Start is called before the first frame update
    void Start()
    {
        Petsa.Frames = m.petImgArr;
        sa.Frames = m.IdleImg;
    }

    void PlayerAnim(string animName)
    {

    }


    #endregion

    #region 主角的操作
    private void Move(float x)
    {
        // Moves the transform, not the rigidbody: with H = 1, speed 2 and a 0.02 s frame the
        // player shifts 0.04 units right.
        transform.position = transform.position + Vector3.right * x * Time.deltaTime * speed;
    }

    void Attack()
    {
        Debug.Log("Attack");
        //攻击
        m.attack = ObjectPool.Instance.GetObj("Attack", m.player.transform.position, m.player.transform).GetComponent<Attack>();
        m.attack.animator.SetTrigger("Attack");
        m.Fish--;
        m.PlaySource(0, 0);
    }
    void Die()
    {
        m.PlaySource(0, 3);
        m.Life--;
        // Respawn x comes from the last Spawn checkpoint touched, and y from the height recorded
        // there in IsWall.
        m.SpawnPoints.x = m.spawn.position.x;
        player.transform.position = m.SpawnPoints;
        // Down clears the jump flags so the respawned player is not left mid-jump.
        Down();
        // At zero lives the game halts through isStop and the resurrection screen opens; otherwise
        // isDie is cleared at once.
        if (m.Life <= 0)
        {
            print("游戏失败");
            //游戏暂停
            Manager.Instance.loadInterstitialAd();
            Manager.Instance.ShowUI<ResurrectionUI>("ResurrectionUI", null);
            m.isStop = true;
        }
        else
        {
            m.isDie = false;
        }
    }
    void Jump(float JumpSpeed)
    {
        // No jump while a bridge is overhead or the body overlaps a Bridge collider, the only case
        // in which IsWall returns true.
        if (isGroundUp || isWall)
        {
            print(isWall + "???" + isGroundUp);
            return;
        }
        // One jump per landing, since isJump stays set until Down clears it; setting the velocity
        // also zeroes any horizontal velocity.
        if (!isJump && isGround) 
        {
            isJump = true;
            rb.velocity = new Vector2(0, JumpSpeed);
            print("跳");
            m.PlaySource(0, 2);
        } 
    }
    void Idle()
    {

    }

    public void Down()
    {
        // Does nothing unless falling or jumping; otherwise it clears the jump state and makes the
        // remembered bridge collider solid again so it can be stood on.
        if (isDown || isJump)
        {
            isDown = false;
            isJump = false;
            isMax = false;
            if (c != null)
            {
                c.isTrigger = false;
            }
            c = null;
            type = playerType.DOWN;
        }
    }
    #endregion


    // Update is called once per frame
    void Update()
    {
        // While isStop is set the game logic freezes, but LateUpdate still moves the pet.
        if (!m.isStop)
        {
            UpdateGame();
        }
        
    }

    #region PetAnim

    private void LateUpdate()
    {
        // Saved after Update, so next frame's IsDown and IsUp compare against this frame's final
        // height.
        lastPosY = transform.position.y;
        // The first frame of a jump that has stopped rising marks the top of the jump.
        // Down clears isMax again.
        if (!isup && isJump && !isMax && rb.velocity.y <= 0)
        {
            isMax = true;
            print("停留在最高点");
        }
        //判定Pet朝向
        if (affter.position.x - transform.position.x < 0.3f)
        {
            // dx is the pet's x minus the player's: below 0.3 the pet gets -_PetX, and the else
            // branch catches every other dx, giving _PetX.
            affter.localScale = new Vector2(-_PetX, affter.localScale.y);
        }
        else if (affter.position.x - transform.position.x > -0.3f)
        {
            affter.localScale = new Vector2(_PetX, affter.localScale.y);
        }
        //计算选中的宠物的偏移值
        switch (m.pet.type)
        {
            case petType.Fly:
                // With no player rotation, forward is world z, so the offset is (0, 0.4, 2); each
                // frame the pet closes deltaTime*1.5 of the gap, about 3% at 50 fps.
                offset = transform.forward * 2f + transform.up * 0.4f;
                affter.position = Vector3.Lerp(affter.position, transform.position + offset, Time.deltaTime * 1.5f);
                break;
            case petType.Walk:
                offset = transform.forward * 2 + transform.up * -0.1f;
                if (isGround)
                {
                    affter.position = Vector3.Lerp(affter.position, transform.position + offset, Time.deltaTime * 1.5f);
                }
                else
                {
                    // A walking pet catches up faster, at 5×deltaTime, while the player is
                    // airborne.
                    affter.position = Vector3.Lerp(affter.position, transform.position + offset, Time.deltaTime * 5f);
                }
                break;
        }
    }
    #endregion

    private void FixedUpdate()
    {
    }

    #region 玩家动画,死亡判定
    //玩家类型判定
    void IsType()
    {
        
        // IsType runs before UpdateGame refreshes isGround, isup and isDown, so it classifies from
        // the previous frame's values.
        if (isGround)
        {
            //玩家左右移动
            if (H != 0)
            {
                type = playerType.WALK;
            }
            else
            {
                type = playerType.IDLE;
            }
        }
        else
        {
            if (isup)
            {
                type = playerType.JUMP;
            }
            else
            {
                type = playerType.DOWN;
            }
            // Once airborne and clear of bridges, a bridge left as a trigger is made solid again
            // and forgotten.
            if (!isWall && c != null && !isGroundUp)
            {
                c.isTrigger = false;
                c = null;
            }
        }
        // Landing after a jump (grounded, not rising, isJump still set) ends the jump.
        if (isGround && !isWall && !isup && isJump)
        {
            Down();
        }

    }
    //播放玩家动画
    void PlayAnim()
    {
        switch (type)
        {
            case playerType.IDLE:
                sa.Frames = m.IdleImg;
                break;
            case playerType.DOWN:
                sa.Frames = m.DownImg;
                break;
            case playerType.WALK:
                sa.Frames = m.pWalkArr;
                break;
            case playerType.JUMP:
                sa.Frames = m.JumpImg;
                break;
            default:
                break;
        }
    }
    //是否踩到敌人
    void IsEnemy()
    {
        point = checkGroundTf.position;
        // Casts the ground box w by h downward by dic on the Enemy layer; a hit only counts while
        // falling and when it is tagged Enemy.
        var trans = IsBoxCast(point, w, h, "Enemy", Vector2.down);
        if (isDown && trans != null && trans.CompareTag("Enemy"))
        {
            m.PlaySource(0, 8);
            m.enemy = trans.GetComponent<Enemy>();
            print("踩到敌人,敌人晕了");
            m.enemy.ChangeType(EnemyType.Coma);
            // flipX is true after moving right, so the bounce keeps the facing direction while
            // rising at 0.7×jumpSpeed, which is 3.5 with the defaults.
            if (pSprite.flipX)
            {
                rb.velocity = new Vector2(1, jumpSpeed * 0.7f);
            }
            else
            {
                rb.velocity = new Vector2(-1, jumpSpeed * 0.7f);
            }

        }
    }
    //是否踩地 
    public bool IsGround()
    {
        point = checkGroundTf.position;
        // The player is grounded if the box cast hits the Ground, Die or TrapGround layer; the
        // Trap layer is checked only for death.
        var trans = IsBoxCast(point, w, h, "Ground", Vector2.down);
        var trans2 = IsBoxCast(point, w, h, "Die", Vector2.down);
        var trans3 = IsBoxCast(point, w, h, "TrapGround", Vector2.down);
        var trans_01 = IsBoxCast(point, w, h, "Trap", Vector2.down);
        // A trap kills only if the player was already grounded last frame, and it leaves a pooled
        // Die object under lvObj at the player's position.
        if (trans_01 != null && isGround && trans_01.CompareTag("Trap"))
        {
            print( "踩到陷阱,生成墓碑,并且减一生命");
            m.isDie = true;
            ObjectPool.Instance.GetObj("Die",player.position,m.lvObj);
            Die();
            print( m.lvObj.name);
        }
        if (trans != null || trans2 != null || (trans3 != null))
        {
            // Falling onto a bridge that was a trigger makes it solid again; c is kept until Down
            // clears it.
            if (isDown && !isWall && c != null)
            {
                c.isTrigger = false;
                print("!!!");
            }

            if (m.isS)
            {
                m.isS = false;
            }
            return true;
        }

        return false;
    }
    //是否踩到桥面
    public bool IsGroundUp()
    {
        Vector2 point = checkUp.position;
        // Probes the Upw×Uph box above the head on the Ground layer; the first Bridge-tagged
        // collider decides the result.
        Collider2D[] coll = Physics2D.OverlapBoxAll(point, new Vector2(Upw, Uph), 0, 1 << LayerMask.NameToLayer("Ground"));
        Draw(point, Upw, Uph);

        if (coll != null)
        {
            for (int i = 0; i < coll.Length; i++)
            {
                if (coll[i].CompareTag("Bridge"))
                {
                    // Rising into a bridge turns it into a trigger so the player jumps through,
                    // and c remembers it for restoring later.
                    if (isup)
                    {
                        c = coll[i];
                        c.isTrigger = true;
                    }

                    return true;
                }
            }
        }
        return false;

    }   
    //是否碰墙
    private bool IsWall()
    {
        Vector2 point = checkBody.position;

        Draw(point, bodyw, bodyh);
        // With no layer mask, every collider overlapping the body box is handled by its tag, in
        // the order Physics2D returns them.
        Collider2D[] coll = Physics2D.OverlapBoxAll(point, new Vector2(bodyw, bodyh), 0);
        if (coll.Length > 0)
        {
            for (int i = 0; i < coll.Length; i++)
            {
                if (coll[i].CompareTag("Ring"))
                {
                    m.Ring++;
                    // Collected items are hidden by zero scale rather than destroyed.
                    coll[i].transform.localScale = Vector2.zero;
                }
                else if (coll[i].CompareTag("Spawn"))
                {
                    m.spawn = coll[i].transform;
                    m.SpawnPoints.y = transform.position.y;
                    // Removing the checkpoint's collider makes it fire only once; its transform
                    // stays as m.spawn for Die's respawn x.
                    Destroy(coll[i].GetComponent<Collider2D>());
                    m.lv_x = m.lvObj.transform.position.x;
                    m.PlaySource(1, 9);
                }
                else if (coll[i].CompareTag("Fish"))
                {
                    m.Fish++;
                    m.PlaySource(1, 1);
                    coll[i].transform.localScale = Vector2.zero;
                }
                else if (coll[i].CompareTag("Life"))
                {
                    // Lives are capped at 3: a Life pickup at 3 lives is still hidden but adds
                    // nothing.
                    if (m.Life < 3)
                    {
                        m.Life++;
                    }
                    coll[i].transform.localScale = Vector2.zero;
                }
                else if (coll[i].CompareTag("Bullet"))
                {
                    m.isDie = true;
                    Die();
                    // Each death leaves the loop, so this scan runs Die at most once per frame.
                    break;
                }
                else if (coll[i].CompareTag("Enemy") && isGround)
                {
                    // Touching an enemy kills only when grounded and the enemy is not stunned;
                    // airborne contact is left to IsEnemy.
                    if (coll[i].GetComponent<Enemy>().iscoma == false)
                    {
                        print("失败");
                        m.isDie = true;
                        Die();
                        break;
                    }

                }
                else if (coll[i].CompareTag("Win"))
                {
                    print("Win");
                    m.isStop = true;
                    Manager.Instance.ShowUI<LoadUI>("LoadUI", null);

                    m.PlaySource(1, 4);

                }
                else if (coll[i].CompareTag("Trap_01") && !isJump)
                {
                    // Trap_01 is harmless during a jump, while Trap below kills regardless.
                    m.isDie = true;
                    Die();
                    break;
                }
                
                else if (coll[i].CompareTag("Trap"))
                {
                    m.isDie = true;

                    Die();
                    break;
                }
                else if (coll[i].CompareTag("Bridge"))
                {
                    // A Bridge overlap is the only true result; it returns at once, skipping later
                    // colliders and the collider reset below.
                    return true;
                }
                else if (coll[i].CompareTag("Key"))
                {
                    // isKey lets CheckL and CheckR ignore Door walls.
                    m.isKey = true;
                }
            }
        }
        // Forces the player's own collider solid on every pass that does not return early.
        GetComponent<Collider2D>().isTrigger = false;
        return false;

    }

    //检查左方是否存在墙壁
    private bool CheckL()
    {
        var w = 0.15f;
        var h = 0.04f;
        // Resets the opposite side's flag, since only the side being moved toward is probed each
        // frame.
        GoWallR = false;
        Collider2D[] L_coll = Physics2D.OverlapBoxAll(Lpoint.position, new Vector2(w, h), 0, 1 << LayerMask.NameToLayer("Ground"));
        Draw(Lpoint.position, w, h);

        if (L_coll.Length > 0)
        {
            for (int i = 0; i < L_coll.Length; i++)
            {
                // Blocks on Ground-tagged colliders, and on Door ones until the key is taken.
                if (L_coll[i].CompareTag("Ground") || (L_coll[i].CompareTag("Door") && !m.isKey))
                {
                    return true;
                }
            }
        }
        return false;
    }
    //检查右方是否存在墙壁
    private bool CheckR()
    {
        var w = 0.15f;
        var h = 0.04f;
        GoWallL = false;
        Collider2D[] R_coll = Physics2D.OverlapBoxAll(Rpoint.position, new Vector2(w, h), 0, 1 << LayerMask.NameToLayer("Ground"));
        Draw(Rpoint.position, w, h);

        if (R_coll.Length > 0)
        {
            for (int i = 0; i < R_coll.Length; i++)
            {
                if (R_coll[i].CompareTag("Ground") || (R_coll[i].CompareTag("Door") && !m.isKey))
                {
                    return true;
                }
            }
        }
        return false;
    }

    private void Draw(Vector2 point, float w, float h)
    {
        // Corners of the w×h box centred on point, drawn as red lines that show only in the Scene
        // view.
        Vector2 v1 = new Vector2(point.x - w / 2, point.y + h / 2);
        Vector2 v2 = new Vector2(point.x + w / 2, point.y + h / 2);
        Vector2 v3 = new Vector2(point.x - w / 2, point.y - h / 2);
        Vector2 v4 = new Vector2(point.x + w / 2, point.y - h / 2);

        Debug.DrawLine(v1, v2, Color.red);
        Debug.DrawLine(v3, v4, Color.red);
        Debug.DrawLine(v1, v3, Color.red);
        Debug.DrawLine(v2, v4, Color.red);
    }

    private Transform IsBoxCast(Vector2 point, float w, float h, string layerName, Vector2 dir)
    {
        // Casts along dir for distance dic on the single named layer (1 << layer index); each call
        // overwrites hit.
        hit = Physics2D.BoxCast(point,
                    new Vector2(w, h), 0, dir, dic, 1 << LayerMask.NameToLayer(layerName)
            );
        Transform trans = hit.transform;
        Draw(point, w, h);

        if (trans != null)
        {
            return trans;
        }
        return null;
    }
    #endregion

    #region  判断死亡条件
    //判断是否脱离摄像头
    public void isDie(Vector2 pos)
    {

        // A viewport y below 0 means the position has dropped under the camera's bottom edge; the
        // player moves to the spawn point and Die then sets x from the checkpoint.
        Vector2 point = Camera.main.WorldToViewportPoint(pos);

        if (point.y < 0)
        {
            m.isDie = true;
            player.position = m.SpawnPoints;
            Die();
        }
    }
    #endregion

    #region 背景的移动
    public void BGMove(Vector2 p)
    {
        Vector3 vec = Camera.main.WorldToViewportPoint(Camera.main.transform.position);
        float x = p.x;

        // In viewport terms, rising above 0.6 raises the camera and falling below 0.5 lowers it at
        // 3 units per second; otherwise it recentres vertically at 0.5.
        if (p.y >= 0.6 && isup)
        {
            // MaxH tracks the highest p.y of this rise: with p.y 0.7 and MaxH 0.6, MaxH becomes
            // 0.7; if that is 0.05 or more from vec.y the camera climbs, else it snaps there and
            // MaxH resets to 0.6.
            if (p.y > MaxH)
            {
                MaxH = p.y;
                if (Mathf.Abs(MaxH - vec.y) >= 0.05)
                {
                    Camera.main.transform.position += Vector3.up * Time.deltaTime * 3;
                }
                else
                {
                    Camera.main.transform.position = ToWorld(new Vector3(p.x, MaxH, vec.z));
                    MaxH = 0.6f;
                }
            }
        }
        else if (p.y <= 0.5 && isDown)
        {
            Camera.main.transform.position += Vector3.down * Time.deltaTime * 3;
        }
        else
        {
            Camera.main.transform.position = ToWorld(new Vector3(p.x, 0.5f, vec.z));
        }
    }

    private Vector3 ToWorld(Vector3 pos)
    {
        return Camera.main.ViewportToWorldPoint(pos);
    }
    #endregion



    #region 为了检测玩家是否处于掉落状态

    private bool IsDown()
    {
        // Both compare with lastPosY from LateUpdate, so equal heights make both false.
        return lastPosY > transform.position.y;
    }
    private bool IsUp()
    {
        return lastPosY < transform.position.y;
    }

    #endregion
    private void UpdateGame()
    {
        // Body overlap runs first, so pickups, checkpoints and deaths apply before movement this
        // frame.
        isWall = IsWall();

        isDie(player.position);

        IsType();
        PlayAnim();
        isDown = IsDown();
        isup = IsUp();

        IsEnemy();

        isGround = IsGround();

        // Keyboard input wins; with no key pressed the on-screen MoveUI value is used.
        if(Input.GetAxis("Horizontal") != 0)
        {
            H = Input.GetAxis("Horizontal");
        }
        else
        {
            H = move.H;
        }
        // The sprite turns toward H even when the side probe blocks the move.
        if (H > 0)
        {
            GoWallR = CheckR();
            pSprite.flipX = true;
            if (!GoWallR)
                Move(H);
        }
        else if (H < 0)
        {
            pSprite.flipX = false;
            GoWallL = CheckL();
            if (!GoWallL)
                Move(H);
        }

        isGroundUp = IsGroundUp();

        // JumpUI.isJump is read each frame, but Jump ignores it unless grounded and not already
        // jumping.
        if (jump.isJump)
        {
            Jump(jumpSpeed);
        }

        // Falling onto ground with no Bridge overlap ends the jump now, rather than one frame
        // later in IsType.
        if (isDown && !isWall && isGround)
        {
            Down();
        }

        // The S key attacks only while fish remain, using one fish per press.
        if(Input.GetKeyDown(KeyCode.S) && m.Fish > 0)
        {
            this.Attack();
        }


        // Keeps a remembered bridge solid while falling outside a Bridge overlap.
        if (isDown && !isWall && c != null) 
        {
            c.isTrigger = false;
        }
    }
}
