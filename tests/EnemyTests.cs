/*
 * Builds one enemy on its FSM component and checks its states by the clip its Animator plays and
 * by its position after a counted number of frames. Enemy() sets the fields the Inspector would,
 * then steps once before the test acts. Every count below uses 0.125 seconds a frame, so idleTime
 * 1 is eight frames, moveSpeed 2 is 0.25 a frame and chaseSpeed 4 is 0.5 a frame. An Animator clip
 * lasts one second here, which is eight frames and times React and Attack. FSM_remote is cast to
 * FSM_melee, so the ranged test shares the same setup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The melee and ranged enemies' state machines, their health bars and attack boxes.</summary>
public class EnemyTests : GameTest
{
    FSM_melee enemy;
    Animator animator;

    static Transform Point(string name, float x, Transform parent = null)
    {
        Transform point = new GameObject(name).transform;
        point.parent = parent;
        point.position = new Vector3(x, 0, 0);
        return point;
    }

    /// <summary>
    /// An enemy at 0 whose trigger spans -6 to 6, patrolling between -4 and 4, chasing between -3
    /// and 3, its AttackPoint 1 ahead with an attack area of 0.6, its HP bar and attack box.
    /// </summary>
    void Enemy(Type type)
    {
        GameObject body = Box("Snake", 0, 0, true);
        body.tag = "Enemy";
        body.GetComponent<BoxCollider2D>().size = new Vector2(12, 2);
        body.AddComponent<Rigidbody2D>();
        animator = Point("Sprite", 0, body.transform).gameObject.AddComponent<Animator>();
        enemy = (FSM_melee)Add(body, type);
        parameter parameter = enemy.parameter;
        parameter.Hp = 20;
        parameter.AttackPoint = Point("AttackPoint", 1, body.transform);
        parameter.attackArea = 0.6f;
        parameter.targetLayer = LayerMask.GetMask("Player");
        parameter.moveSpeed = 2;
        parameter.chaseSpeed = 4;
        parameter.idleTime = 1;
        parameter.patrolPoint = new[] { Point("PatrolLeft", -4), Point("PatrolRight", 4) };
        parameter.chasepoint = new[] { Point("ChaseLeft", -3), Point("ChaseRight", 3) };
        parameter.AttackCheck = Box("AttackCheck", 1, 0, true);
        parameter.AttackCheck.transform.parent = body.transform;
        parameter.AttackCheck.AddComponent<EnemyAttack>().damage = 3;
        // The attack box starts inactive; AttackCheckTrue switches it on and AttackCheckFalse off.
        parameter.AttackCheck.SetActive(false);
        parameter.EnemyHpBar = new GameObject("EnemyHpBar");
        parameter.EnemyHpBar.AddComponent<Image>();
        EnemyHp hp = parameter.EnemyHpBar.AddComponent<EnemyHp>();
        hp.Enemy = body;
        hp.MaxHp = 20;
        hp.HpBarPosition = Point("HpBarAnchor", 0, body.transform).gameObject;
        // The anchor sits 1.5 above the body, so the bar is expected at the body's x with y at
        // 1.5.
        hp.HpBarPosition.transform.localPosition = new Vector3(0, 1.5f, 0);
        Step();
    }

    [Fact]
    public void MeleeEnemyIdlesThenPatrolsToItsPoints()
    {
        Enemy(typeof(FSM_melee));
        // No test code hands the Animator over, so the enemy is expected to fetch it from its
        // child Sprite object.
        Assert.Same(animator, enemy.parameter.animator);
        Assert.True(Playing(animator, "Enemy_Idle"));
        // These seven frames plus the one in Enemy() make eight, the one second of idleTime; the
        // switch to Run moves nothing yet.
        Step(7);
        Assert.True(Playing(animator, "Enemy_Run"));
        Assert.Equal(0f, enemy.transform.position.x);

        // 14 frames at 0.25 carry it 3.5 toward the first patrol point at -4, facing left with a
        // scale of -1.
        Step(14);
        Assert.Equal(-3.5f, enemy.transform.position.x);
        Assert.Equal(-1f, enemy.transform.localScale.x);
        Step();
        Assert.True(Playing(animator, "Enemy_Idle"));
        // The test expects Idle at -3.5 with no further step, then, nine frames later (eight of
        // idle plus one), a turn toward the right patrol point without moving.
        Step(9);
        Assert.Equal(-3.5f, enemy.transform.position.x);
        Assert.Equal(1f, enemy.transform.localScale.x);
    }

    [Fact]
    public void MeleeEnemyReactsChasesAndAttacksThePlayer()
    {
        Enemy(typeof(FSM_melee));
        GameObject player = Player(20);
        // A y of 0.5 puts the player inside the trigger on a diagonal, which shows in the chase
        // step below.
        player.transform.position = new Vector3(2.5f, 0.5f, 0);
        Step();
        Assert.True(Playing(animator, "Enemy_React"));
        Step(7);
        Assert.True(Playing(animator, "Enemy_React"));
        // React holds for one eight-frame clip, counting the frame it was entered, and then Run
        // begins.
        Step();
        Assert.True(Playing(animator, "Enemy_Run"));

        Step();
        // One chase frame moves 0.5 along the line to (2.5, 0.5): x = 0.5 × 2.5 / √6.5 ≈ 0.49, yet
        // y is expected to stay 0.
        Assert.Equal(0.49f, enemy.transform.position.x, 2);
        Assert.Equal(0f, enemy.transform.position.y);
        Assert.True(Playing(animator, "Enemy_Attack"));
        // After an eight-frame attack clip it goes back to running.
        Step(8);
        Assert.True(Playing(animator, "Enemy_Run"));
    }

    [Fact]
    public void PlayerAttackHurtsTheEnemyUntilItDiesAndTheLevelMovesOn()
    {
        Engine.SetBuildScenes("Level2", "Level3");
        Fade();
        CheckEnemyDie check = new GameObject("CheckEnemyDie").AddComponent<CheckEnemyDie>();
        check.EnemyAmout = 1;
        check.NextScene = "Level3";
        Enemy(typeof(FSM_melee));
        // The sword trigger starts far off at 20, so the setup Step does not hit.
        GameObject sword = Box("PlayerAttack", 20, 0, true);
        sword.AddComponent<playerattack>().damage = 10;
        Step();

        // Entering the enemy's trigger deals 10 of its 20 Hp.
        MoveTo(sword, 0);
        Assert.Equal(10, enemy.parameter.Hp);
        Assert.True(Playing(animator, "Enemy_Hurt"));
        // ResetState moves from Hurt to Idle at once instead of waiting for the clip.
        enemy.ResetState();
        Assert.True(Playing(animator, "Enemy_Idle"));
        // Each move to 20 and back to 0 is a fresh entry into the trigger; with 10 Hp left, the
        // enemy is expected to be dead after these.
        MoveTo(sword, 20);
        MoveTo(sword, 0);
        MoveTo(sword, 20);
        MoveTo(sword, 0);
        Assert.True(Playing(animator, "Enemy_Die"));

        GameObject bar = enemy.parameter.EnemyHpBar;
        enemy.DestroyAfterDeath();
        Step();
        // Destroyed objects compare equal to null, as Unity's objects do; CheckEnemyDie, counting
        // down from 1, is expected to have started the fade to Level3.
        Assert.True(enemy == null && bar == null);
        Assert.True(FadeScene.instance.isfade);
        FinishFade();
        Assert.Equal("Level3", ActiveScene);
    }

    [Fact]
    public void EnemyHpBarFollowsItsAnchorAndFillsWithHp()
    {
        Enemy(typeof(FSM_melee));
        Image bar = enemy.parameter.EnemyHpBar.GetComponent<Image>();
        enemy.transform.position = new Vector3(2, 0, 0);
        enemy.parameter.Hp = 5;
        Step();
        // The bar sits on the anchor at (2, 0) plus 1.5 up, and fill is Hp / MaxHp = 5 / 20.
        Assert.Equal(new Vector3(2, 1.5f, 0), bar.transform.position);
        Assert.Equal(0.25f, bar.fillAmount);
    }

    [Fact]
    public void EnemyAttackBoxHurtsThePlayerAndTheHealthBar()
    {
        Healthbar healthbar = HealthBar();
        Enemy(typeof(FSM_melee));
        // The player at 1 stands where the attack box sits, one unit ahead of the enemy at 0.
        Player_FSM player = PlayerFsm(1);
        Step();

        // The box's damage of 3 takes PlayerHp from 10 to 7 and the health bar from 100 to 97.
        enemy.AttackCheckTrue();
        Step();
        Assert.Equal(7f, player.PlayerHp);
        Assert.True(Playing(player.PlayerAnimator, "Player_Hurt"));
        Assert.Equal(97, healthbar.HealthCurrent);
        enemy.AttackCheckFalse();
        Assert.False(enemy.parameter.AttackCheck.activeSelf);
    }

    [Fact]
    public void RangedEnemyShootsAtThePlayer()
    {
        Enemy(typeof(FSM_remote));
        FSM_remote shooter = (FSM_remote)enemy;
        shooter.bulletpoint = Point("Muzzle", 0, enemy.transform);
        shooter.bulletheight = 4;
        shooter.bulletSpeed = 10;
        shooter.bulletPrefab = new GameObject("Bullet");
        shooter.bulletPrefab.transform.position = new Vector3(100, 0, 0);
        shooter.bulletPrefab.AddComponent<Rigidbody2D>();
        Player(3);
        Step();

        shooter.Attack();
        Rigidbody2D bullet = GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody2D>();
        // From the muzzle at 0, with the player 3 ahead and bulletheight 4, the direction (3, 4)
        // has length 5, so speed 10 gives a velocity of (6, 8).
        Assert.Equal(6f, bullet.velocity.x, 4);
        Assert.Equal(8f, bullet.velocity.y, 4);
        Step();
        // The clone starts at the muzzle, not at the prefab's 100, and moves 6 × 0.125 = 0.75 in
        // one frame.
        Assert.Equal(0.75f, bullet.transform.position.x, 4);
    }

    [Fact]
    public void HitThatBringsHpToZeroEntersDead()
    {
        Enemy(typeof(FSM_melee));
        enemy.TakeDamage(10);
        Assert.Equal(10, enemy.parameter.Hp);
        Assert.True(Playing(animator, "Enemy_Hurt"));
        // Hp reaching exactly 0 counts as death.
        enemy.TakeDamage(10);
        Assert.Equal(0, enemy.parameter.Hp);
        Assert.True(Playing(animator, "Enemy_Die"));
    }

    [Fact]
    public void ChaseGivesUpOutsideTheChasePoints()
    {
        Enemy(typeof(FSM_melee));
        GameObject player = Player(20);
        enemy.transform.position = new Vector3(2.5f, 0, 0);
        player.transform.position = new Vector3(6.5f, 0, 0);
        // The player at 6.5 is past the right chase point at 3 but still inside the trigger; the
        // chase is forced here rather than waited for.
        enemy.TransitionState(StateType.ChasePlayer);
        Step();
        // 2.5 + 0.5 reaches the right chase point at 3.
        Assert.Equal(3f, enemy.transform.position.x);
        Assert.True(Playing(animator, "Enemy_Run"));
        Step();
        Assert.True(Playing(animator, "Enemy_Idle"));
        Step();
        // After giving up at the chase point, the test expects one more move of 0.5, to 3.5, while
        // Idle plays.
        Assert.Equal(3.5f, enemy.transform.position.x);
        Assert.True(Playing(animator, "Enemy_Idle"));
    }

    [Fact]
    public void CheckEnemyDieMovesOnOnlyWhenTheLastEnemyIsGone()
    {
        Fade();
        CheckEnemyDie check = new GameObject("CheckEnemyDie").AddComponent<CheckEnemyDie>();
        check.EnemyAmout = 2;
        check.NextScene = "Level3";
        check.DecreaseEnemyAmout();
        Assert.False(FadeScene.instance.isfade);
        // The first of two enemies gone starts no fade; only the second does.
        check.DecreaseEnemyAmout();
        Assert.True(FadeScene.instance.isfade);
    }
}
