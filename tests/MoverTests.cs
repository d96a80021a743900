/*
 * Checks small scripts that each act on their own object frame by frame: straight movers, a
 * monster that follows the player, one that patrols, a turret that clones its prefab, a timed
 * effect, two music sources and a hover reveal. Each test adds a component, sets the fields the
 * Inspector would, and counts 0.125-second Steps. Logged captures what Debug prints to the
 * console, so messages and warnings can be asserted.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>Movers, the following and patrolling monsters, the turret, effects, music and hover reveal.</summary>
public class MoverTests : GameTest
{
    /// <summary>
    /// Console.Out is swapped for a StringWriter only while the action runs, and it is restored in
    /// finally so that a failing action does not leave later tests writing into the capture.
    /// </summary>
    static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Theory]
    [InlineData(typeof(HorizontalMover), 1, 0)]
    [InlineData(typeof(uptext), 0, 1)]
    public void MoverMovesItsBodyAtRunSpeed(Type mover, float x, float y)
    {
        GameObject body = new GameObject("Mover");
        body.AddComponent<Rigidbody2D>();
        // Set reaches runSpeed whether it is public or private.
        Set(Add(body, mover), "runSpeed", 4f);
        Step(3);
        // At 4 × 0.125 = 0.5 a frame, ending at 1 after three Steps means two frames of travel;
        // the test expects none in the first.
        Assert.Equal(new Vector3(x, y, 0), body.transform.position);
    }

    [Fact]
    public void MonsterFollowsThePlayerWithoutPassingIt()
    {
        Player(0).transform.position = new Vector3(3, 4, 0);
        GameObject monster = new GameObject("Monster");
        monster.AddComponent<MonsterFollower>().speed = 8;
        Step();
        // The distance to (3, 4) is 5, and one frame moves 8 × 0.125 = 1 along it, giving (0.6,
        // 0.8).
        Assert.Equal(new Vector3(0.6f, 0.8f, 0), monster.transform.position);
        // Ten more frames could cover 10, well past the 4 left; the monster must stop on the
        // player and log that it arrived.
        Assert.Contains("Monster has reached Player!", Logged(() => Step(10)));
        Assert.Equal(new Vector3(3, 4, 0), monster.transform.position);
    }

    [Fact]
    public void MonsterPatrolsRightThenBackAndAgain()
    {
        GameObject monster = new GameObject("Monster");
        MonsterPatrol patrol = monster.AddComponent<MonsterPatrol>();
        patrol.patrolRange = 1;
        Step(5);
        // The test expects 0.25 a frame: five frames reach x 1, the edge of patrolRange, still
        // facing right.
        Assert.Equal(1f, monster.transform.position.x);
        Assert.Equal(1f, monster.transform.localScale.x);
        Step();
        // The next frame turns it left without moving.
        Assert.Equal(-1f, monster.transform.localScale.x);
        Step(4);
        Assert.Equal(0f, monster.transform.position.x);
        Step(2);
        // Back at its start at 0 it turns right again and is 0.25 along after two frames.
        Assert.Equal(0.25f, monster.transform.position.x);
        Assert.Equal(1f, monster.transform.localScale.x);
    }

    [Fact]
    public void TurretShootsACopyEveryInterval()
    {
        GameObject turret = new GameObject("Turret");
        ShootPrefab shooter = turret.AddComponent<ShootPrefab>();
        shooter.prefabToShoot = new GameObject("Bullet");
        shooter.prefabToShoot.transform.position = new Vector3(50, 0, 0);
        shooter.prefabToShoot.AddComponent<Rigidbody2D>();
        shooter.shootPoint = new GameObject("ShootPoint").transform;
        shooter.shootPoint.position = new Vector3(-1, 2, 0);
        // No copy appears in the first seven frames; the eighth, at one second, fires.
        Step(7);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        Step();
        GameObject shot = GameObject.Find("Bullet(Clone)");
        // The copy starts at the shoot point, not at the prefab's 50.
        Assert.Equal(new Vector3(-1, 2, 0), shot.transform.position);
        Assert.Equal(-10f, shot.GetComponent<Rigidbody2D>().velocity.x);
        // A right.y of 1 means the copy is turned a quarter turn, with its local x pointing up.
        Assert.Equal(1f, shot.transform.right.y, 4);
        // Renaming the first copy means the next Find can only see a copy made during the
        // following eight frames.
        shot.name = "Shot1";
        Step(8);
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
    }

    [Fact]
    public void TurretLeavesAPrefabWithoutRigidbodyInPlaceWithAWarning()
    {
        ShootPrefab shooter = new GameObject("Turret").AddComponent<ShootPrefab>();
        shooter.prefabToShoot = new GameObject("Rock");
        shooter.shootPoint = new GameObject("ShootPoint").transform;
        // An interval of one frame makes it fire in the first Step, the one being logged.
        shooter.shootInterval = 0.125f;
        Assert.Contains("Prefab does not have a Rigidbody2D component!", Logged(() => Step()));
        Step(3);
        // The copy with no Rigidbody2D stays where it was made.
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Rock(Clone)").transform.position);
    }

    [Fact]
    public void BloodEffectIsGoneAfterItsTime()
    {
        GameObject blood = new GameObject("Blood");
        blood.AddComponent<bloodeffect>().timeToDestroy = 0.5f;
        // timeToDestroy 0.5 is four frames; the object remains after them and is gone after the
        // fifth.
        Step(4);
        Assert.True(blood != null);
        Step();
        Assert.True(blood == null);
    }

    [Fact]
    public void MusicPlaysTheFirstTrackAndStopsTheSecond()
    {
        music player = new GameObject("Music").AddComponent<music>();
        player.music1 = new GameObject("Music1").AddComponent<AudioSource>();
        player.music2 = new GameObject("Music2").AddComponent<AudioSource>();
        // music2 is already playing before the first Step, so the test sees the script stop it.
        player.music2.Play();
        Step();
        Assert.True(player.music1.isPlaying);
        Assert.False(player.music2.isPlaying);
        player.OnLost();
        Assert.False(player.music1.isPlaying);
        player.OnFound();
        Assert.True(player.music1.isPlaying);
    }

    [Fact]
    public void HoverShowsTheTargetAndPlaysItsSoundOncePerEntry()
    {
        GameObject herb = new GameObject("Herb");
        ObjectVisibility hover = herb.AddComponent<ObjectVisibility>();
        hover.targetObject = Panel(true);
        hover.hoverSound = new AudioClip();
        Step();
        // The target starts active, and the first Step hides it.
        Assert.False(hover.targetObject.activeSelf);

        hover.OnPointerEnter(new PointerEventData());
        Assert.True(hover.targetObject.activeSelf);
        // The test adds no AudioSource, so this one comes from ObjectVisibility; each entry adds
        // one one-shot.
        Assert.Single(herb.GetComponent<AudioSource>().playedOneShots);
        hover.OnPointerExit(new PointerEventData());
        Assert.False(hover.targetObject.activeSelf);
        hover.OnPointerEnter(new PointerEventData());
        Assert.Equal(2, herb.GetComponent<AudioSource>().playedOneShots.Count);
    }
}
