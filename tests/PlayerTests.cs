/*
 * Tests the player controller, the health bar, the dash and jump cooldown icons and the guide
 * character. Each test builds its objects in code, drives input through Engine and advances frames
 * with Step, then checks velocities, animator states and UI fill amounts. Helpers such as Ground,
 * Jumper and Dasher set up the pieces a test needs and end with a Step, so the components have
 * started before the test acts. The numbers asserted fit each Step advancing 0.125 seconds: one
 * step of a 5-second cooldown fills 0.025.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The player, its health bar, its dash and jump skills, and the guide character.</summary>
public class PlayerTests : GameTest
{
    static void Ground()
    {
        // A 40-unit-wide floor under the origin keeps walking and landing bodies over ground for
        // the whole test.
        Box("Ground", 0, -1).GetComponent<BoxCollider2D>().size = new Vector2(40, 1);
        // Find by name returns the first active object called Ground it meets, so each test should
        // create only one.
        GameObject.Find("Ground").layer = 1;
    }

    static void Press(KeyCode key)
    {
        Engine.PressKey(key);
        Step();
    }

    static void Land(GameObject body)
    {
        // Snapping to y 0 and clearing velocity makes the landing independent of fall time; the
        // two steps let the controller see the ground and leave its air states.
        body.transform.position = new Vector3(body.transform.position.x, 0, 0);
        body.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Step(2);
    }

    /// <summary>The player standing on the ground, with double jump and its cooldown icon.</summary>
    Player_FSM Jumper(out JumpSkillCooldown cooldown)
    {
        Ground();
        GameObject icon = new GameObject("JumpSkill");
        // The icon stays inactive while its fields are set: Unity defers Awake and OnEnable of
        // components added to an inactive object, so JumpSkillCooldown first runs with its image
        // and 2-second duration already assigned.
        icon.SetActive(false);
        cooldown = icon.AddComponent<JumpSkillCooldown>();
        cooldown.cooldownImage = icon.AddComponent<Image>();
        cooldown.cooldownDuration = 2;
        icon.SetActive(true);
        Player_FSM player = PlayerFsm(0);
        // Without this flag the second air jump these tests expect would not happen.
        player.DoubleJump = true;
        Step();
        return player;
    }

    [Fact]
    public void PlayerWalksTurnsAndIdles()
    {
        Player_FSM player = PlayerFsm(0);
        Step();
        Engine.SetAxis("Horizontal", -1);
        Step(2);
        // Holding left gives a walk speed of -8 and flips the transform, so right.x becomes -1.
        Assert.Equal(-8f, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-1f, player.transform.right.x, 4);
        Assert.True(Playing(player.PlayerAnimator, "Player_Walk"));
        Assert.Equal(-1f, player.transform.position.x);

        Engine.SetAxis("Horizontal", 0);
        Step(2);
        Assert.True(Playing(player.PlayerAnimator, "Player_Idle"));
        // Releasing input returns to idle but keeps the last facing.
        Assert.Equal(-1f, player.transform.right.x, 4);
    }

    [Fact]
    public void PlayerJumpsDoubleJumpsAndLands()
    {
        Player_FSM player = Jumper(out JumpSkillCooldown cooldown);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();

        Press(KeyCode.W);
        Assert.True(Playing(player.PlayerAnimator, "Player_Jump"));
        // The ground jump sets vertical speed 10; the air jump below sets 8 and starts the jump
        // cooldown.
        Assert.Equal(10f, body.velocity.y);
        Step();
        Assert.False(player.isGround);

        Press(KeyCode.W);
        Assert.True(Playing(player.PlayerAnimator, "Player_JumpLoop"));
        Assert.Equal(8f, body.velocity.y);
        Assert.True(cooldown.isCoolingDown);
        Step();
        // One step of a 2-second cooldown is 0.125 / 2 = 0.0625, inside the 0.01 to 0.2 window.
        Assert.InRange(cooldown.cooldownImage.fillAmount, 0.01f, 0.2f);

        // A landed player reports isGround and goes back to idle.
        Land(player.gameObject);
        Assert.True(player.isGround);
        Assert.True(Playing(player.PlayerAnimator, "Player_Idle"));
    }

    [Fact]
    public void AttackButtonPlaysTheAttackAndItsSound()
    {
        Player_FSM player = PlayerFsm(0);
        Step();
        Engine.PressButton("attack");
        Step();
        Assert.True(Playing(player.PlayerAnimator, "Player_Attack"));
        // The attack sound must be played exactly once, as a one-shot.
        Assert.Equal(new[] { player.AttackAudioClip }, player.GetComponent<AudioSource>().playedOneShots);
        // These are called directly: AttackCheckTrue must activate the hitbox and InitState must
        // return the animator to idle.
        player.AttackCheckTrue();
        Assert.True(player.AttackCheck.activeSelf);
        player.InitState();
        Assert.True(Playing(player.PlayerAnimator, "Player_Idle"));
    }

    static FSM_melee Snake(float x)
    {
        // An enemy-tagged target with 20 HP, so one 10-damage hit is visible as 10.
        GameObject body = Box("Snake", x);
        body.tag = "Enemy";
        body.AddComponent<Rigidbody2D>();
        new GameObject("Sprite").AddComponent<Animator>().transform.parent = body.transform;
        FSM_melee snake = body.AddComponent<FSM_melee>();
        snake.parameter.Hp = 20;
        snake.parameter.idleTime = 10;
        return snake;
    }

    [Fact]
    public void PlayerFacingLeftStrikesTheEnemyOnItsLeft()
    {
        Player_FSM player = PlayerFsm(0);
        // The hitbox sits 1.1 units to the player's right; as a child it mirrors when the player
        // turns.
        player.AttackCheck = Box("AttackCheck", 1.1f, 0, true);
        player.AttackCheck.AddComponent<playerattack>().damage = 10;
        player.AttackCheck.transform.parent = player.transform;
        player.AttackCheck.SetActive(false);
        // One step of walking left turns the player and moves it to x -1, then the axis is
        // released so it stands still.
        Engine.SetAxis("Horizontal", -1);
        Step();
        Engine.SetAxis("Horizontal", 0);
        Step();
        FSM_melee left = Snake(-2.1f);
        FSM_melee right = Snake(0.1f);
        Step();

        player.AttackCheckTrue();
        Step();
        // A player at -1 facing left puts the 1.1 offset at -1 - 1.1 = -2.1, right on the left
        // snake. The right snake at 0.1 is out of reach, so only the left one drops from 20 to 10.
        Assert.Equal(-2.1f, player.AttackCheck.transform.position.x, 4);
        Assert.Equal(10, left.parameter.Hp);
        Assert.Equal(20, right.parameter.Hp);
    }

    [Fact]
    public void DamageHurtsThePlayerUntilHpReachesZeroThenDeadReloadsTheScene()
    {
        Engine.SetBuildScenes("Level2");
        Fade();
        Player_FSM player = PlayerFsm(0);
        Step();
        // Two hits of 5 empty the player's HP: the first leaves 5 and plays Hurt, the second
        // reaches 0 and plays Dying.
        player.TakeDamage(5);
        Assert.Equal(5f, player.PlayerHp);
        Assert.True(Playing(player.PlayerAnimator, "Player_Hurt"));

        player.TakeDamage(5);
        Assert.Equal(0f, player.PlayerHp);
        Assert.True(Playing(player.PlayerAnimator, "Player_Dying"));
        Engine.SetAxis("Horizontal", 1);
        Step();
        // Input while dying is ignored, so velocity x stays 0.
        Assert.Equal(0f, player.GetComponent<Rigidbody2D>().velocity.x);

        // Dead removes the player within five steps and fades to a reload of Level2, the only
        // build scene.
        player.Dead();
        Step(5);
        Assert.True(player == null);
        FinishFade();
        Assert.Equal("Level2", ActiveScene);
    }

    [Fact]
    public void HealthBarFillsWithHealthKeptWithinZeroAndMax()
    {
        Healthbar bar = HealthBar();
        Image image = bar.GetComponent<Image>();
        Step();
        Assert.Equal(100, bar.HealthCurrent);
        // Fill is current HP over maximum: 100 - 30 = 70 gives 0.7. A 500 hit clamps at 0, healing
        // 40 from 0 gives 0.4, and a 500 heal clamps at 100.
        bar.TakeDamage(30);
        Assert.Equal(0.7f, image.fillAmount, 4);
        bar.TakeDamage(500);
        Assert.Equal(0, bar.HealthCurrent);
        bar.Heal(40);
        Assert.Equal(0.4f, image.fillAmount, 4);
        bar.Heal(500);
        Assert.Equal(100, bar.HealthCurrent);
    }

    /// <summary>The player with its trail pool of 3 and the dash skill icon, cooldown 5 seconds.</summary>
    Player_FSM Dasher(out RunSkillCooldown skill)
    {
        Player_FSM player = PlayerFsm(0);
        player.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite();
        PlayerTrail trail = player.gameObject.AddComponent<PlayerTrail>();
        trail.trailPrefab = new GameObject("Trail");
        trail.trailPrefab.AddComponent<SpriteRenderer>();
        trail.trailPoolSize = 3;
        // Afterimages spawn every 0.125 seconds from a pool of 3.
        trail.trailInterval = 0.125f;
        trail.trailSpawnPoint = new GameObject("TrailSpawn").transform;
        trail.trailSpawnPoint.parent = player.transform;
        // The spawn point is half a unit behind the player, which is where the first afterimage
        // must appear.
        trail.trailSpawnPoint.localPosition = new Vector3(-0.5f, 0, 0);
        GameObject icon = new GameObject("DashSkill");
        // Inactive while wired for the same Awake and OnEnable ordering as in Jumper.
        icon.SetActive(false);
        skill = icon.AddComponent<RunSkillCooldown>();
        skill.cooldownImage = icon.AddComponent<Image>();
        icon.SetActive(true);
        Step();
        return player;
    }

    [Fact]
    public void LeftShiftDashesWithAfterimagesThenCoolsDown()
    {
        Player_FSM player = Dasher(out RunSkillCooldown skill);
        Press(KeyCode.LeftShift);
        Assert.Equal(12f, player.runSpeed);
        GameObject afterimage = GameObject.Find("Trail(Clone)");
        Assert.Equal(-0.5f, afterimage.transform.position.x);
        Assert.Same(player.GetComponent<SpriteRenderer>().sprite, afterimage.GetComponent<SpriteRenderer>().sprite);
        // One step into the 5-second cooldown: 0.125 / 5 = 0.025.
        Assert.Equal(0.025f, skill.cooldownImage.fillAmount, 4);

        Step(8);
        // By 9 steps every pooled afterimage has been removed.
        Assert.Null(GameObject.Find("Trail(Clone)"));
        // The dash speed of 12 still holds at 32 steps. On the 33rd it drops back to 8, and the
        // fill is 33 × 0.025 = 0.825.
        Step(23);
        Assert.Equal(12f, player.runSpeed);
        Step();
        Assert.Equal(8f, player.runSpeed);
        Assert.Equal(0.825f, skill.cooldownImage.fillAmount, 4);
        Step(7);
        // 40 steps make the full 5 seconds, so the icon is full.
        Assert.Equal(1f, skill.cooldownImage.fillAmount);
    }

    [Fact]
    public void LeftShiftIsIgnoredDuringTheCooldown()
    {
        Player_FSM player = Dasher(out RunSkillCooldown skill);
        Press(KeyCode.LeftShift);
        // The press at step 34 is still inside the 40-step cooldown, so the speed stays 8. The
        // press at step 41 comes after it and dashes.
        Step(32);
        Press(KeyCode.LeftShift);
        Assert.Equal(8f, player.runSpeed);
        Step(6);
        Press(KeyCode.LeftShift);
        Assert.Equal(12f, player.runSpeed);
    }

    [Fact]
    public void NoSecondAirJump()
    {
        Player_FSM player = Jumper(out JumpSkillCooldown cooldown);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Press(KeyCode.W);
        Step();
        Press(KeyCode.W);
        // A forced downward speed of -3 puts the player in a fall after its single air jump. A
        // third W must leave that speed unchanged.
        body.velocity = new Vector2(0, -3);

        Press(KeyCode.W);
        Assert.Equal(-3f, body.velocity.y);
    }

    [Fact]
    public void GuideCharacterWalksJumpsTwiceAndStopsWhenItMayNotMove()
    {
        Ground();
        GameObject guide = Box("Guide", 0);
        Rigidbody2D body = guide.AddComponent<Rigidbody2D>();
        Animator animator = guide.AddComponent<Animator>();
        playercontrol control = guide.AddComponent<playercontrol>();
        // These three speeds come back in the asserts as -5, 10 and 8.
        control.runSpeed = 5;
        control.jumpSpeed = 10;
        control.doublejumpspeed = 8;
        Step();
        Engine.SetAxis("Horizontal", -1);
        Step();
        Assert.Equal(-5f, body.velocity.x);
        Assert.Equal(-1f, guide.transform.right.x, 4);
        Assert.True(animator.GetBool("walk"));
        Engine.SetAxis("Horizontal", 0);
        Step();
        Assert.True(animator.GetBool("idle"));
        Assert.False(animator.GetBool("walk"));

        Press(KeyCode.K);
        Assert.True(animator.GetBool("jump"));
        Assert.Equal(10f, body.velocity.y);
        Step();
        Press(KeyCode.K);
        Assert.Equal(8f, body.velocity.y);
        // A forced fall sets the fall flag and clears jump, and a third K press in the air does
        // nothing.
        body.velocity = new Vector2(0, -3);
        Step();
        Assert.True(animator.GetBool("fall"));
        Assert.False(animator.GetBool("jump"));
        Press(KeyCode.K);
        Assert.Equal(-3f, body.velocity.y);

        // With canmove off the controller zeroes both velocity axes even while input is held.
        control.canmove = false;
        Engine.SetAxis("Horizontal", 1);
        Step();
        Assert.Equal(0f, body.velocity.x);
        Assert.Equal(0f, body.velocity.y);
    }
}
