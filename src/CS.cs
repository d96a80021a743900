/*
 * Runs 2D enemy and player behaviour through state machines, plus a few scene, audio and effect
 * helpers. FSM_melee builds one state object per StateType in Start, and each state holds the
 * manager and the same parameter instance, so the target, animator and rigidbody set by the
 * manager are what every state reads. The player states reach their machine through the static
 * Player_FSM.instance rather than their stored field, so Awake must have run before any of them is
 * used. Scene changes all go through FadeScene.instance, and CheckEnemyDie.instance counts enemy
 * deaths and fades to the next scene when the count reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Fungus;

/// <summary>
/// Enemy controller: Start calls Init, which registers seven states and enters Idle, and Update
/// then runs the current state every frame; subclasses change only Attack and DestroyAfterDeath.
/// </summary>
public class FSM_melee : MonoBehaviour
{
    /// <summary>
    /// Stays null until Init's first TransitionState, and Update dereferences it, so Update relies
    /// on Start having run first.
    /// </summary>
    public IState currentState;
    /// <summary>
    /// Filled once in Init; Dictionary.Add throws on a repeated key, so Init must run only once per
    /// object, and TransitionState throws for any StateType not added here.
    /// </summary>
    private Dictionary<StateType, IState> states = new Dictionary<StateType, IState>();
    /// <summary>
    /// Each state constructor copies this reference, so assigning a new parameter object after Init
    /// would leave the states reading the old one.
    /// </summary>
    public parameter parameter = new parameter();

    /// <summary>
    /// Returns the transform position cut to x and y; the setter has an empty body, so assignments
    /// are discarded.
    /// </summary>
    public Vector2 FramePosition
    {
        get
        {
            return transform.position;
        }

        private set { }
    }

    /// <summary>
    /// Reads chaseSpeed from the shared parameter; like the other properties here, its setter
    /// discards writes.
    /// </summary>
    public float DetectVelocity
    {
        get { return parameter.chaseSpeed; }
        private set { }
    }

    public Vector2 DetectDirection
    {
        get { return Vector2.zero; }

        private set { }
    }

    protected Transform player;

    public bool GetTypeMatch(int type)
    {
        return true;
    }

    public void AddFrameForce(Vector2 force, bool resetVelocity = false)
    {

    }

    protected int carriedSkillType; //来接受持有技能的类型
    protected Transform carriedSkillUI_sprint;
    protected Transform carriedSkillUI_far;


    /// <summary>
    /// Captured in Init and written back every frame in Update, so vertical motion from physics or
    /// from any state is undone.
    /// </summary>
    private float initialY;

    protected List<RaycastHit2D> beHitObjs;

    /// <summary>
    /// Order matters: the animator and rigidbody are stored in parameter before
    /// TransitionState(Idle), because IdleState.OnEnter plays a clip and IdleState.OnUpdate writes
    /// FSMrb.velocity.
    /// </summary>
    protected void Init()
    {
        initialY = transform.position.y;
        states.Add(StateType.Idle, new IdleState(this));
        states.Add(StateType.Patrol, new PatrolState(this));
        states.Add(StateType.ChasePlayer, new ChasePlayerState(this));
        states.Add(StateType.Attack, new AttackState(this));
        states.Add(StateType.React, new ReactState(this));
        states.Add(StateType.Dead, new DeadState(this));
        states.Add(StateType.HitPlayer, new HitPlayerState(this));
        // Only a direct child named "Sprite" is searched; if none is found, parameter.animator
        // keeps its previous value and every OnEnter calls Play on it.
        Transform child = transform.Find("Sprite");

        if (child != null)
        {
            parameter.animator = child.GetComponent<Animator>();
        }
        parameter.FSMrb = GetComponent<Rigidbody2D>();
        TransitionState(StateType.Idle);
    }
    // Update is called once per frame
    void Update()
    {
        // The y clamp runs after the state update, so any vertical change a state makes this frame
        // is overwritten before the frame is drawn.
        currentState.OnUpdate();
        transform.position = new Vector3(transform.position.x, initialY, transform.position.z);
        // 确保敌人不会上下移动
    }

    private void Start()
    {
        Init();
    }
    /// <summary>
    /// Calls OnExit on the old state, swaps, then OnEnter on the new one; a transition to the
    /// current type still runs OnExit and OnEnter on the same object, which for Patrol advances the
    /// patrol index.
    /// </summary>
    public void TransitionState(StateType type)
    {
        if (currentState != null)
        {
            currentState.OnExit();
        }
        currentState = states[type];
        currentState.OnEnter();
    }

    /// <summary>
    /// Faces the target by setting x scale to -1 when it is to the left and 1 when it is to the
    /// right; equal x or a null target leaves the scale as it is, and y and z scale are always
    /// reset to 1.
    /// </summary>
    public void FilpTo(Transform target)
    {
        if (target != null)
        {
            if (transform.position.x > target.position.x)
            {
                transform.localScale = new Vector3(-1, 1, 1);
            }
            else if (transform.position.x < target.position.x)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }


    //死亡后Destroy
    public virtual void DestroyAfterDeath()
    {
        CheckEnemyDie.instance.DecreaseEnemyAmout();
        Destroy(gameObject);
        Destroy(parameter.EnemyHpBar);
    }

    //接触才变量的方法
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            parameter.target = collision.transform;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            parameter.target = null;
        }
    }
    //Attack相关
    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(parameter.AttackPoint.position, parameter.attackArea);
    }

    /// <summary>
    /// Does nothing in the base class; FSM_remote overrides it to fire a bullet.
    /// </summary>
    public virtual void Attack()
    {
        

    }
    /// <summary>
    /// These two switch the AttackCheck object on and off, so whatever collider it carries only
    /// exists between the calls.
    /// </summary>
    public void AttackCheckTrue()
    {
        parameter.AttackCheck.SetActive(true);
    }
    public void AttackCheckFalse()
    {
        parameter.AttackCheck.SetActive(false);
    }

    //受伤扣AI血量
    public void TakeDamage(int Damage)
    {
        parameter.Hp -= Damage;
        if(parameter.Hp<=0)
        {
            TransitionState(StateType.Dead);
        }
        else
        {
            TransitionState(StateType.HitPlayer);
        }


    }

    /// <summary>
    /// Returns the machine to Idle from any state, the only shown way out of HitPlayer apart from
    /// another hit.
    /// </summary>
    public void ResetState()
    {
        TransitionState(StateType.Idle);
    }

    public bool ResetAttackDuration = true;
}
/// <summary>
/// Ranged enemy: keeps the whole melee state machine and only replaces Attack with a bullet shot.
/// </summary>
public class FSM_remote : FSM_melee

{
    [Header("子弹生成点和预制件")]
    public Transform bulletpoint;
    public GameObject bulletPrefab;
    [Header("子弹补高")]
    public float bulletheight;
    public float bulletSpeed;

    public override void DestroyAfterDeath()
    {
        base.DestroyAfterDeath();
    }
    /// <summary>
    /// Aims from bulletpoint at the target raised by bulletheight. Example: bulletpoint (0,0),
    /// target (3,1), bulletheight 3 gives aim (3,4), normalized (0.6,0.8), and bulletSpeed 10 gives
    /// velocity (6,8). Needs a non-null parameter.target and a Rigidbody2D on the prefab.
    /// </summary>
    public override void Attack() //子弹攻击功能

    {
        GameObject Bullet = GameObject.Instantiate(bulletPrefab, bulletpoint.position, Quaternion.identity); //取出枪口位置
        Vector2 targetPointer = new Vector2(parameter.target.position.x, parameter.target.position.y + bulletheight);
        Vector2 bulletPointer = new Vector2(bulletpoint.position.x, bulletpoint.position.y);
        Vector2 direction = (targetPointer - bulletPointer).normalized;
        Rigidbody2D bulletRigit = Bullet.GetComponent<Rigidbody2D>();
        bulletRigit.velocity = direction * bulletSpeed;
    }

}
/// <summary>
/// Plays the hurt clip on entry; OnUpdate is empty, so this state never leaves by itself and waits
/// for another TransitionState call.
/// </summary>
public class HitPlayerState : IState
{
    private FSM_melee manager;
    private parameter parameter;
    public HitPlayerState(FSM_melee manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;

    }
    AnimatorStateInfo info;
    public void OnEnter()
    {
        parameter.animator.Play("Enemy_Hurt");
    }

    public void OnExit()
    {

    }

    public void OnUpdate()
    {

    }
}

public class IdleState : IState
{
    private FSM_melee manager;
    private parameter parameter;
    /// <summary>
    /// Counts seconds spent idle; it is cleared on exit, not on entry, so every stay starts from
    /// zero.
    /// </summary>
    private float timer;

    public IdleState(FSM_melee manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }

    public void OnEnter()
    {
        parameter.animator.Play("Enemy_Idle");

    }

    public void OnExit()
    {
        timer = 0;
    }

    /// <summary>
    /// Two checks run in the same call. Entering React calls this state's OnExit, which zeroes
    /// timer, so the idle-time check that follows fails that frame unless idleTime is zero or less.
    /// The range test needs chasepoint[0] left of chasepoint[1]; otherwise no x passes.
    /// </summary>
    public void OnUpdate()
    {
        parameter.FSMrb.velocity = Vector2.zero;
        timer += Time.deltaTime;
        if (parameter.target != null)
        {
            if (manager.transform.position.x >= parameter.chasepoint[0].position.x && manager.transform.position.x <= parameter.chasepoint[1].position.x)
            {
                manager.TransitionState(StateType.React);
            }
        }
        if (timer >= parameter.idleTime)
        {
            manager.TransitionState(StateType.Patrol);
        }
    }
}

/// <summary>
/// Walks between patrolPoint entries; patrolpostion lives in this reused state object, so it
/// persists across visits.
/// </summary>
public class PatrolState : IState
{
    private FSM_melee manager;
    private parameter parameter;
    int patrolpostion;
    public PatrolState(FSM_melee manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;
    }

    public void OnEnter()
    {
        parameter.animator.Play("Enemy_Run");
    }

    /// <summary>
    /// Any exit advances the index, including a switch to React, so after a chase the patrol
    /// resumes at the next point. Example with two points: 0 -&gt; 1 -&gt; 0.
    /// </summary>
    public void OnExit()
    {
        patrolpostion ++;
        if (patrolpostion >= parameter.patrolPoint.Length)
        {
            patrolpostion = 0;
        }
    }

    /// <summary>
    /// Moves the transform directly rather than the rigidbody; writing a Vector2 to position sets z
    /// to 0. Within 0.5 units of the point it enters Idle, which returns to Patrol after idleTime.
    /// When both checks pass in one call, the later Idle transition replaces React.
    /// </summary>
    public void OnUpdate()
    {
        manager.FilpTo(parameter.patrolPoint[patrolpostion]);
        manager.transform.position = Vector2.MoveTowards(manager.transform.position, parameter.patrolPoint[patrolpostion].position, parameter.moveSpeed * Time.deltaTime);
        if (parameter.target != null)
        {
            if (manager.transform.position.x >= parameter.chasepoint[0].position.x && manager.transform.position.x <= parameter.chasepoint[1].position.x)
            {
                manager.TransitionState(StateType.React);
            }
        }
        if (Vector2.Distance(manager.transform.position, parameter.patrolPoint[patrolpostion].position) < 0.5f)
        {
            manager.TransitionState(StateType.Idle);
        }
    }
}
/// <summary>
/// Plays the react clip, then enters ChasePlayer once layer 0's normalizedTime reaches 0.95, where
/// 1.0 is one full play-through.
/// </summary>
public class ReactState : IState
{
    private FSM_melee manager;
    AnimatorStateInfo info;
    private parameter parameter;
    public ReactState(FSM_melee manager)
    {
        this.manager = manager;
        this.parameter = manager.parameter;

    }
    public void OnEnter()
    {
        parameter.animator.Play("Enemy_React");
    }

    public void OnExit()
    {

    }
    public void OnUpdate()
    {
        info = parameter.animator.GetCurrentAnimatorStateInfo(0);
        if (info.normalizedTime >= 0.95)
        {
            manager.TransitionState(StateType.ChasePlayer);
        }
    }
}
/// <summary>
/// Fungus command: starts a fade to sceneName and continues the flowchart at once instead of
/// waiting for the fade.
/// </summary>
[CommandInfo("Scene",
             "FadetoScene",
             "淡入淡出切场景")]
public class FadeloadScene : Command
{
    //添加变量，用来在Fungus上面填写场景名称
    public string sceneName;
    //继承以后出现OnEnter方法，在这里写你的实现过程
    public override void OnEnter()
    {
        //从FadeScene这个脚本里寻找对应的方法实现淡入效果 
        FadeScene.instance.FadeToScene(sceneName);
        //执行完方法后一定要使用这个方法，继续执行其他RPG事件 
        Continue();
    }
}
/// <summary>
/// Fungus command: calls QuizSystem.instance.LoadQuestion, then continues the flowchart.
/// </summary>
[CommandInfo("Scene",
             "StartTime",
             "淡入淡出切场景")]
public class StartTime : Command
{
    //继承以后出现OnEnter方法，在这里写你的实现过程
    public override void OnEnter()
    {
        // 开始计时
        QuizSystem.instance.LoadQuestion();
        //执行完方法后一定要使用这个方法，继续执行其他RPG事件
        Continue();
    }
}



[CommandInfo("Scene",
             "SetActive",
             "淡入淡出切场景")]
public class SetActive : Command
{
    /// <summary>
    /// Must be assigned in the Fungus inspector; the command only ever activates it.
    /// </summary>
    public GameObject Object;
    public override void OnEnter()
    {
        Object.SetActive(true);
        //执行完方法后一定要使用这个方法，继续执行其他RPG事件 
        Continue();
    }
}

/// <summary>
/// Every frame it is enabled, a left mouse click starts a fade to "MainMenu".
/// </summary>
public class JoinLevel1 : MonoBehaviour
{

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            FadeScene.instance.FadeToScene("MainMenu");
        }
    }

    void LoadLevelScene()
    {
        FadeScene.instance.FadeToScene("MainMenu");
    }
}

/// <summary>
/// Moves back and forth between the start point and a point patrolRange to its right. Example:
/// start x 0, range 5: the first frame picks target 5 with scale 1, and later frames move toward
/// it. MoveTowards lands exactly on the target and Unity's == on Vector3 allows a tiny tolerance,
/// so arrival is detected. The next frame sees a position other than the start and heads back with
/// scale -1.
/// </summary>
public class MonsterPatrol : MonoBehaviour
{
    public float patrolSpeed = 2f;
    public float patrolRange = 5f;

    private Vector3 startPosition;
    private Vector3 targetPosition;
    private bool movingToTarget;

    private void Start()
    {
        startPosition = transform.position;
        targetPosition = startPosition + new Vector3(patrolRange, 0f, 0f);
    }

    private void Update()
    {
        if (!movingToTarget)
        {
            movingToTarget = true;

            if (transform.position == startPosition)
            {
                targetPosition = startPosition + new Vector3(patrolRange, 0f, 0f);
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                targetPosition = startPosition;
                transform.localScale = new Vector3(-1, 1, 1);
            }
            // The frame that picks a new leg does not move.
            return;
        }

        transform.position = Vector3.MoveTowards(transform.position, targetPosition, patrolSpeed * Time.deltaTime);

        if (transform.position == targetPosition)
        {
            movingToTarget = false;
        }
    }
}

/// <summary>
/// Start plays music1 and stops music2; OnFound and OnLost only start and stop music1.
/// </summary>
public class music : MonoBehaviour
{

    public AudioSource music1;
    public AudioSource music2;
    void Start()
    {
        OnFound();
        music2.Stop();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //用作检测丢失目标方法
    public void OnLost()
    {
        music1.Stop();
    }

    //用作检测到目标方法
    public void OnFound()
    {
        music1.Play();
    }
}

public class npc : MonoBehaviour
{
    /// <summary>
    /// True while a Player-tagged collider is inside this trigger; serialized so it shows in the
    /// inspector.
    /// </summary>
    [SerializeField] private bool isEntered;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            isEntered = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            isEntered = false;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

/// <summary>
/// Every player state goes through Player_FSM.instance, so it acts on whichever Player_FSM last ran
/// Awake, not on the machine passed in.
/// </summary>
public class PlayerAttackState : IState
{
    private Player_FSM player_FSM;
    public PlayerAttackState(Player_FSM player_FSM)
    {
        this.player_FSM = player_FSM;
    }
    /// <summary>
    /// Plays the attack sound and clip. OnUpdate is empty, so in the shown code only a jump, damage
    /// or another attack press leaves this state.
    /// </summary>
    public void OnEnter()
    {
        Player_FSM.instance.PlayerAttackMusic();
        Player_FSM.instance.PlayerAnimator.Play("Player_Attack");
    }

    public void OnExit()
    {

    }

    public void OnUpdate()
    {

    }

}

public class PlayerDeadState : IState
{
    private Player_FSM player_FSM;
    public PlayerDeadState(Player_FSM player_FSM)
    {
        this.player_FSM = player_FSM;
    }

    /// <summary>
    /// Plays the dying clip; Player_FSM.TakeDamage also sets CanWalk false, which stops all further
    /// updates.
    /// </summary>
    public void OnEnter()
    {
        Player_FSM.instance.PlayerAnimator.Play("Player_Dying");
    }

    public void OnExit()
    {

    }

    public void OnUpdate()
    {

    }

}

public class PlayerHitBoxState : IState
{
    private Player_FSM player_FSM;
    public PlayerHitBoxState(Player_FSM player_FSM)
    {
        this.player_FSM = player_FSM;
    }
    public void OnEnter()
    {
        Player_FSM.instance.PlayerAnimator.Play("Player_Hurt");
    }

    public void OnExit()
    {

    }

    public void OnUpdate()
    {

    }


}

public class PlayerIdleState : IState
{
    private Player_FSM player_FSM;
    public PlayerIdleState(Player_FSM player_FSM)
    {
        this.player_FSM = player_FSM;
    }
    public void OnEnter()
    {
        Player_FSM.instance.PlayerAnimator.Play("Player_Idle");
    }

    public void OnExit()
    {

    }

    /// <summary>
    /// Threshold 0.1: Idle goes to Walk at 0.1 or more, and Walk returns to Idle below 0.1, so
    /// exactly 0.1 counts as walking.
    /// </summary>
    public void OnUpdate()
    {
        if (Player_FSM.instance.absVelocityX >= 0.1f)
        {
            Player_FSM.instance.TransitionState(PalyerStateType.Walk);
        }
    }

}

public class PlayerJumpLoopState : IState
{
    private Player_FSM player_FSM;
    public PlayerJumpLoopState(Player_FSM player_FSM)
    {
        this.player_FSM = player_FSM;
    }
    public void OnEnter()
    {
        Player_FSM.instance.PlayerAnimator.Play("Player_JumpLoop");
    }

    public void OnExit()
    {
        
    }

    /// <summary>
    /// Schedules JumpCheckGround 0.1 s ahead on every frame, so while airborne several checks are
    /// pending and each one tests isGround when it fires.
    /// </summary>
    public void OnUpdate()
    {
        Player_FSM.instance.JumpInvokeCheckGround();
    }

}

public class PlayerJumpState : IState
{
    private Player_FSM player_FSM;
    public PlayerJumpState(Player_FSM player_FSM)
    {
        this.player_FSM = player_FSM;
    }
    public void OnEnter()
    {
        Player_FSM.instance.PlayerAnimator.Play("Player_Jump");
    }

    public void OnExit()
    {

    }

    /// <summary>
    /// OnUpdate runs before Player_FSM.Jump in the same frame, so one W press switches to JumpLoop
    /// and then Jump applies the double-jump velocity if CanDoubleJump is set.
    /// </summary>
    public void OnUpdate()
    {
        if(Input.GetKeyDown(KeyCode.W)&&Player_FSM.instance.DoubleJump)
        {
            Player_FSM.instance.TransitionState(PalyerStateType.JumpLoop);
        }
        Player_FSM.instance.JumpInvokeCheckGround();
    }
}

public class PlayerWalkState : IState
{
    private Player_FSM player_FSM;
    public PlayerWalkState(Player_FSM player_FSM)
    {
        this.player_FSM = player_FSM;
    }
    public void OnEnter()
    {
        Player_FSM.instance.PlayerAnimator.Play("Player_Walk");
    }

    public void OnExit()
    {

    }

    public void OnUpdate()
    {
        if(Player_FSM.instance.absVelocityX<0.1f)
        {
            Player_FSM.instance.TransitionState(PalyerStateType.Idle);
        }

    }

}
//游戏里的引导人物移动
public class Player_FSM : MonoBehaviour
{
    public float PlayerHp;
    /// <summary>
    /// Refreshed at the top of Update before Run sets a new velocity, so states see the velocity
    /// left by the last physics step.
    /// </summary>
    public float absVelocityX;
    public float jumpSpeed; //跳跃力度
    public float doublejumpspeed;   //二段跳跳跃力度
    public float runSpeed;      //移动速度

    //攻击模块
    public GameObject AttackCheck;

    //玩家动画模块
    private Rigidbody2D MyRigidbody;       //玩家碰撞体
    private BoxCollider2D myFeet;            //玩家碰撞面积
    public Animator PlayerAnimator;

    //声音模块
    public AudioClip AttackAudioClip;
    private AudioSource audioSource;


    /// <summary>
    /// Set in Awake; with more than one Player_FSM, the last one to wake wins.
    /// </summary>
    public static Player_FSM instance;
    Dictionary<PalyerStateType, IState> states = new Dictionary<PalyerStateType, IState>();
    public IState currentState;
    public bool isGround; //用来检查角色是否站在地上

    private void Awake()
    {
        instance = this;
    }
    protected void Init()
    {
        states.Add(PalyerStateType.Idle, new PlayerIdleState(this));
        states.Add(PalyerStateType.Jump, new PlayerJumpState(this));
        states.Add(PalyerStateType.JumpLoop, new PlayerJumpLoopState(this));
        states.Add(PalyerStateType.Attack, new PlayerAttackState(this));
        states.Add(PalyerStateType.HitBox, new PlayerHitBoxState(this));
        states.Add(PalyerStateType.Dead, new PlayerDeadState(this));
        states.Add(PalyerStateType.Walk, new PlayerWalkState(this));
        InitState();
    }
    public void InitState()
    {
        TransitionState(PalyerStateType.Idle);

    }

    /// <summary>
    /// When false, Update returns at once, skipping input, movement and state updates; TakeDamage
    /// clears it on death.
    /// </summary>
    public bool CanWalk = true;


    // Update is called once per frame
    void Update()
    {
        if(!CanWalk)
        {
            return;
        }
        // Order: movement, facing, state update, jump, ground check, then attack; the attack check
        // comes last, so it overrides a Jump transition made in the same frame.
        absVelocityX = Mathf.Abs(MyRigidbody.velocity.x);
        Run();
        Filp();
        currentState.OnUpdate();
        Jump();
        CheckGround();
        if (Input.GetButtonDown("attack"))
        {
            TransitionState(PalyerStateType.Attack);
        }
    }
    void Start()
    {
        MyRigidbody = GetComponent<Rigidbody2D>();
        PlayerAnimator = GetComponent<Animator>();
        myFeet = GetComponent<BoxCollider2D>();
        audioSource = GetComponent<AudioSource>();
        // Init enters Idle, whose OnEnter plays through PlayerAnimator, so it runs after the
        // components are fetched.
        Init();
    }

    /// <summary>
    /// Same exit, swap and enter order as the enemy machine; it also logs the new state.
    /// </summary>
    public void TransitionState(PalyerStateType type)
    {
        if (currentState != null)
        {
            currentState.OnExit();
        }
        currentState = states[type];
        Debug.Log(currentState);
        currentState.OnEnter();
    }
    //玩家水平翻转模块
    void Filp()
    {
        if(Mathf.Abs(MyRigidbody.velocity.x)>Mathf.Epsilon)
        {
            if(MyRigidbody.velocity.x>0.1f)
            {
                transform.localRotation = Quaternion.Euler(0, 0f, 0f);
            }
            if(MyRigidbody.velocity.x<-0.1f)
            {
                transform.localRotation = Quaternion.Euler(0, 180f, 0f);
            }
        }
    }

    //检查跳跃跳
    void CheckGround()
    {
        isGround = myFeet.IsTouchingLayers(LayerMask.GetMask("Ground")); //用碰撞器脚来碰撞地面，这样控制跳
    }



    //玩家奔跑
    void Run()
    {
        float playerMoveValue = Input.GetAxis("Horizontal");          //使玩家左右走动的数值
        MyRigidbody.velocity = new Vector2(playerMoveValue * runSpeed, MyRigidbody.velocity.y);  //玩家的运动逻辑，与x的速度相结合
    }
    /// <summary>
    /// Runs JumpCheckGround by name 0.1 s later through MonoBehaviour.Invoke.
    /// </summary>
    public void JumpInvokeCheckGround()
    {
        Invoke("JumpCheckGround", 0.1f);
    }
    /// <summary>
    /// Landing goes to Idle below 0.1 and to Walk above 0.1; at exactly 0.1 neither branch runs.
    /// </summary>
    public void JumpCheckGround()
    {
        if (isGround && absVelocityX < 0.1f)
        {
            TransitionState(PalyerStateType.Idle);
        }
        if (isGround && absVelocityX > 0.1f)
        {
            TransitionState(PalyerStateType.Walk);
        }
    }

    /*玩家跳跃方式开始越
         * 需要角色站在某个物体上空接触地面才能跳
         * 角色能二段跳和多段跳
         * */
    void Jump()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            if (DoubleJump)
            {
                if (isGround)
                {
                    Vector2 jumpForce = new Vector2(0f, jumpSpeed);      //玩家跳动力量
                    MyRigidbody.velocity = Vector2.up * jumpForce;
                    CanDoubleJump = true;
                    TransitionState(PalyerStateType.Jump);
                }
                else if (CanDoubleJump)
                {
                    JumpSkillCooldown.instance.isCoolingDown = true;
                    Vector2 jumpForce = new Vector2(0f, doublejumpspeed);
                    MyRigidbody.velocity = Vector2.up * jumpForce;
                    CanDoubleJump = false;
                }
            }

            else
            {
                if (isGround)
                {
                    Vector2 jumpForce = new Vector2(0f, jumpSpeed);      //玩家跳动力量
                    MyRigidbody.velocity = Vector2.up * jumpForce;
                    TransitionState(PalyerStateType.Jump);
                }
            }
        }
    }
    /// <summary>
    /// Armed only by a ground jump while DoubleJump is true, and cleared by the air jump.
    /// </summary>
    private bool CanDoubleJump;
    public bool DoubleJump;

    //攻击函数模块
    //玩家攻击
    public void PlayerAttackMusic()
    {
        audioSource.PlayOneShot(AttackAudioClip);
    }

    public void AttackCheckTrue()
    {
        AttackCheck.SetActive(true);
    }
    public void AttackCheckFalse()
    {
        AttackCheck.SetActive(false);
    }
    /// <summary>
    /// Example: PlayerHp 5 taking 5 reaches 0, enters Dead and stops movement; any higher Hp enters
    /// HitBox.
    /// </summary>
    public void TakeDamage(int Damage)
    {
        PlayerHp -= Damage;
        if(PlayerHp<=0)
        {
            TransitionState(PalyerStateType.Dead);
            CanWalk = false;
        }
        else
        {
            TransitionState(PalyerStateType.HitBox);
        }
    }

    /// <summary>
    /// Reloads the active scene through the fade.
    /// </summary>
    public void Dead()
    {
        //获取当前场景的名字
        string currentSceneName = SceneManager.GetActiveScene().name;
        //重载当前场景
        FadeScene.instance.FadeToScene(currentSceneName);
    }


}

/// <summary>
/// On contact with an Enemy-tagged collider, deals damage through FSM_melee.TakeDamage, so that
/// object must carry an FSM_melee or FSM_remote.
/// </summary>
public class playerattack : MonoBehaviour
{
    public int damage;

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.CompareTag("Enemy"))
        {
            other.GetComponent<FSM_melee>().TakeDamage(damage);

        }

    }
}

/// <summary>
/// Player controller that drives Animator bools directly instead of using states; the jump key here
/// is K.
/// </summary>
public class playercontrol : MonoBehaviour
{
    //跳跃模块
    public float jumpSpeed;  //跳跃力度
    public float doublejumpspeed;   //二段跳跳跃力度
    public float runSpeed;      //移动速度

    //玩家动画模块
    private Rigidbody2D myrigidbody;       //玩家碰撞体
    private Animator myAnimator;            //玩家动画状态机
    private BoxCollider2D myFeet;            //玩家碰撞面积

    //跳跃控制设计
    private bool isGround; //用来检查角色是否站在地上
    private bool canDoubleJump; //检查是否能二段跳


    //Boss出现吃警告
    public bool canmove;


    // Start is called before the first frame update
    void Start()
    {
        canmove = true;
        myrigidbody = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();
        myFeet = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {

        Run();
        // 添加一个判断条件,my玩家是否能移动
        if (canmove)
        {
            Run();
            Jump();
            Filp();
        }
        // Switch and CheckGround run even when canmove is false.
        Switch();
        CheckGround();
    }

    //检查跳跃跳
    void CheckGround()
    {
        isGround = myFeet.IsTouchingLayers(LayerMask.GetMask("Ground")); //用碰撞器脚来碰撞地面，这样控制跳
    }

    /*玩家跳跃方式开始越
     * 需要角色站在某个物体上空接触地面才能跳
     * 角色能二段跳和多段跳
     * */
    void Jump()
    {
        if (Input.GetKeyDown(KeyCode.K))
        {
            if (isGround) //判断条件是否在地上
            {
                myAnimator.SetBool("jump", true);
                Vector2 jumpForce = new Vector2(0f, jumpSpeed);      //玩家跳动力量
                myrigidbody.velocity = Vector2.up * jumpForce;
                canDoubleJump = true;
            }
            else if (canDoubleJump)
            {
                Vector2 jumpForce = new Vector2(0f, doublejumpspeed);
                myrigidbody.velocity = Vector2.up * jumpForce;
                canDoubleJump = false;
            }
        }
    }

    //玩家水平翻转模块
    void Filp()
    {
        if (Mathf.Abs(myrigidbody.velocity.x) > Mathf.Epsilon)
        {
            if (myrigidbody.velocity.x > 0.1f)
            {
                transform.localRotation = Quaternion.Euler(0, 0f, 0f);
            }
            if (myrigidbody.velocity.x < -0.1f)
            {
                transform.localRotation = Quaternion.Euler(0, 180f, 0f);
            }
        }
    }

    //玩家奔跑
    void Run()
    {

        float playerMoveValue = Input.GetAxis("Horizontal");          //使玩家左右走动的数值

        if (canmove == true)
        {
            myrigidbody.velocity = new Vector2(playerMoveValue * runSpeed, myrigidbody.velocity.y);  //玩家的运动逻辑，与x的速度相结合
        }

        else
        {

            myrigidbody.velocity = Vector2.zero;
        }

        bool speedAbsSensor = Mathf.Abs(myrigidbody.velocity.x) > Mathf.Epsilon;   //通过绝对值检测，进入mathf Epsilon可以判断任意方向跑动

        myAnimator.SetBool("walk", speedAbsSensor);
    }

    //动画检测
    void Switch()
    {
        myAnimator.SetBool("idle", false);
        if (myAnimator.GetBool("jump"))
        {
            if (myrigidbody.velocity.y < 0.0f)
            {
                myAnimator.SetBool("jump", false);
                myAnimator.SetBool("fall", true);
            }
        }
        else if (isGround)
        {
            myAnimator.SetBool("idle", true);
        }

    }
}

/// <summary>
/// Builds trailPoolSize inactive copies of trailPrefab in Start; Dash shows one copy every
/// trailInterval for dashDuration, and each copy hides again after trailInterval. Example: 0.5 /
/// 0.1 gives about five trail copies.
/// </summary>
public class PlayerTrail : MonoBehaviour
{
    public GameObject trailPrefab;
    public float trailInterval = 0.1f;
    public int trailPoolSize = 10;
    public float dashDuration = 0.5f;
    public Transform trailSpawnPoint;
    private List<GameObject> trailPool = new List<GameObject>();
    public static PlayerTrail instance;

    private bool isDashing = false;
    private SpriteRenderer playerSpriteRenderer;
    private SpriteRenderer trailSpriteRenderer;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        playerSpriteRenderer = GetComponent<SpriteRenderer>();
        trailSpriteRenderer = trailPrefab.GetComponent<SpriteRenderer>();
        CreateTrailPool();
    }
    private void Update()
    {
        trailSpriteRenderer.sprite = playerSpriteRenderer.sprite;
    }


    public void Dash()
    {
        StartCoroutine(Dash1());

    }

    /// <summary>
    /// A second Dash call while one is running starts a parallel coroutine, since nothing checks
    /// isDashing.
    /// </summary>
    private IEnumerator Dash1()
    {
        isDashing = true;

        float timer = 0f;
        while (timer < dashDuration)
        {
            SpawnTrail();
            yield return new WaitForSeconds(trailInterval);
            timer += trailInterval;
        }

        isDashing = false;
    }

    private void CreateTrailPool()
    {
        for (int i = 0; i < trailPoolSize; i++)
        {
            GameObject trail = Instantiate(trailPrefab, transform.position, Quaternion.identity);
            trail.SetActive(false);
            trailPool.Add(trail);
        }
    }

    /// <summary>
    /// When every pooled copy is active, GetTrailFromPool returns null and this interval spawns
    /// nothing.
    /// </summary>
    private void SpawnTrail()
    {
        GameObject pooledTrail = GetTrailFromPool();
        if (pooledTrail != null)
        {
            pooledTrail.transform.position = trailSpawnPoint.position;
            // The rotation is copied from Player_FSM.instance, not from this object's transform.
            pooledTrail.transform.rotation = Player_FSM.instance.transform.rotation;
            pooledTrail.SetActive(true);

            pooledTrail.GetComponent<SpriteRenderer>().sprite = playerSpriteRenderer.sprite;

            StartCoroutine(DeactivateTrail(pooledTrail));
        }
    }

    private GameObject GetTrailFromPool()
    {
        foreach (GameObject trail in trailPool)
        {
            if (!trail.activeInHierarchy)
            {
                return trail;
            }
        }

        return null;
    }

    private IEnumerator DeactivateTrail(GameObject trail)
    {
        yield return new WaitForSeconds(trailInterval);
        trail.SetActive(false);
    }
}

public class qiangzhidia : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

/// <summary>
/// EnemyAmout is set in the inspector to the level's enemy count. Example: 3 enemies, and the third
/// death brings it to 0 and starts the fade to NextScene; any later decrement is also at or below 0
/// and calls the fade again.
/// </summary>
public class CheckEnemyDie : MonoBehaviour
{
    public float EnemyAmout;    //敌人数量
    public string NextScene;
    //创建静态实例
    public static CheckEnemyDie instance;

    private void Awake()
    {
        instance = this;

    }

    public void DecreaseEnemyAmout()
    {
        EnemyAmout--;
        if (EnemyAmout <= 0)
        {
            FadeScene.instance.FadeToScene(NextScene);
        }
    }
}
