/*
 * Exercises each gameplay script by building its objects by hand, advancing the shared world with
 * Host.Step in fixed frames of dt, and checking positions, animator states, spawned objects and
 * scene loads. Every test starts from Host.Reset in the constructor, so objects, input and the
 * loaded scene never carry over. Run and LoadsAfter turn seconds into whole frames, so most
 * expected numbers below are a speed times 0.125. SceneManager.loadedScene stays null until a
 * script asks for a scene, which is how tests tell that nothing has loaded yet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is one world, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// A power of two, so time sums and positions such as 0.625 (5 units per second) are exact in
    /// float and compare with plain equality.
    /// </summary>
    const float dt = 0.125f;

    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one.
    /// </summary>
    public ScriptTests() => Host.Reset();

    /// <summary>
    /// Steps while elapsed time is below seconds, so Run(1) is exactly 8 frames and Run(9.875) is
    /// 79.
    /// </summary>
    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += dt) Host.Step(dt);
    }

    /// <summary>
    /// Pins a load to exactly the frame that reaches seconds: LoadsAfter(3) sees nothing after 23
    /// frames and the scene after the 24th.
    /// </summary>
    static void LoadsAfter(float seconds, string scene)
    {
        Run(seconds - dt);
        Assert.Null(SceneManager.loadedScene);
        Host.Step(dt);
        Assert.Equal(scene, SceneManager.loadedScene);
    }

    /// <summary>
    /// Used where the result comes from a normalized direction or a rotation, which carries float
    /// rounding.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 1e-4f, "expected " + expected + ", got " + actual);

    static T New<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Scripts that react only to the player recognise it by this tag, as the Rock cases show.
    /// </summary>
    static GameObject Player() => new GameObject("Player") { tag = "Player" };

    static Collision2D Touch(GameObject other) => new Collision2D { gameObject = other };

    [Fact]
    public void CamerafollowKeepsItsStartOffset()
    {
        var target = new GameObject("Target");
        var follow = New<Camerafollow>("Camera");
        follow.transform.position = new Vector3(1, 2, -10);
        follow.followObject = target.transform;
        // The first frame runs with the target at the origin, so the offset kept is the camera's
        // own (1, 2, -10), and after the target moves to (5, -3, 0) the camera sits at that offset
        // from it.
        Host.Step(dt);
        target.transform.position = new Vector3(5, -3, 0);
        Host.Step(dt);
        Assert.Equal(new Vector3(6, -1, -10), follow.transform.position);
    }

    [Fact]
    public void LockCamXFollowsOnePlayerOutsideTheDeadZoneWithinItsLimitsAndTwoAtTheirMidpoint()
    {
        var lockCam = New<lockCamX>("Camera");
        lockCam.player = new[] { new GameObject("Player"), new GameObject("Player 2") };
        var x = lockCam.player[0].transform;
        // 0.4 from the camera is inside the dead zone, so the camera stays at 0.
        x.position = new Vector3(0.4f, 0, 0);
        Host.Step(dt);
        Assert.Equal(0, lockCam.transform.position.x);
        x.position = new Vector3(5, 0, 0);
        Host.Step(dt);
        // Outside the dead zone the camera moves 0.625 a frame toward the player.
        Assert.Equal(0.625f, lockCam.transform.position.x);
        // Sixteen more frames would carry it well past 1.25, so 1.25 is the right limit; likewise
        // -8.125 after 32 frames toward -20 is the left limit.
        Run(2);
        Assert.Equal(1.25f, lockCam.transform.position.x);
        x.position = new Vector3(-20, 0, 0);
        Run(4);
        Assert.Equal(-8.125f, lockCam.transform.position.x);
        // With two players the target is the midpoint of -20 and 16, which is -2; nine frames of
        // 0.625 from -8.125 reach -2.5, and the remaining 0.5 lies inside the dead zone, so the
        // camera stops there.
        lockCam.twoPlayers = true;
        lockCam.player[1].transform.position = new Vector3(16, 0, 0);
        Run(4);
        Assert.Equal(-2.5f, lockCam.transform.position.x);
    }

    [Fact]
    public void EnemyContactSpawnsPushedBloodAndTheEnemyIsGone()
    {
        var enemy = New<EnemyLogic>("Enemy");
        enemy.transform.position = new Vector3(3, 4, 0);
        // The Rigidbody2D lets the test find every blood copy and read the force it was given.
        enemy.bloodCube = Host.Prefab("Blood").AddComponent<Rigidbody2D>();
        enemy.bloodAmount = 5;
        Host.Step(dt);
        enemy.SendMessage("OnTriggerEnter2D");
        Host.Step(dt);
        var blood = Host.Objects.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList();
        Assert.Equal(5, blood.Count);
        Assert.All(blood, b => Assert.True(b.transform.position == new Vector3(3, 4, 0) && b.force != default));
        Assert.DoesNotContain(enemy.gameObject, Host.Objects);
    }

    [Fact]
    public void HorizontalMoverWaitsThenMovesLeft()
    {
        var mover = New<HorizontalMover>("Mover");
        // Eight frames of waiting leave it at the origin; the ninth moves it to -1.25.
        Run(1);
        Assert.Equal(Vector3.zero, mover.transform.position);
        Host.Step(dt);
        Assert.Equal(new Vector3(-1.25f, 0, 0), mover.transform.position);
    }

    [Fact]
    public void ClickOnAColliderLogsTheHitPointAndEmptySpaceNothing()
    {
        var cam = New<Camera>("Camera");
        cam.gameObject.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.gameObject.AddComponent<InputManager>();
        var box = New<BoxCollider>("Box");
        box.transform.position = new Vector3(3, 2, 0);
        box.gameObject.AddComponent<OnTouchDownDebug>();
        // Console output is captured to compare the debug line, and restored before the assertion.
        var log = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(log);
        // (8, 8) hits nothing, so only the second click may log.
        Input.Click(0, new Vector3(8, 8, 0));
        Host.Step(dt);
        Input.Click(0, new Vector3(3, 2, 0));
        Host.Step(dt);
        Console.SetOut(stdout);
        // The hit point lies on the face nearest the camera; a unit box centred at z 0 has that
        // face at z -0.5.
        Assert.Equal("We got touched at: (3.00, 2.00, -0.50)", log.ToString().Trim());
    }

    [Fact]
    public void LevelLoaderPlaysTheTransitionAndLoadsOnlyForThePlayer()
    {
        var anim = New<Animator>("Transition");
        anim.gameObject.AddComponent<TransitionStage>();
        var loader = New<LevelLoader>("Door");
        loader.trans = anim.gameObject;
        loader.levelName = "level2";
        Host.Step(dt);
        loader.SendMessage("OnCollisionEnter2D", Touch(new GameObject("Rock")));
        Run(4);
        Assert.Null(anim.state);
        loader.SendMessage("OnCollisionEnter2D", Touch(Player()));
        // The transition starts inside the collision call itself, before any frame runs.
        Assert.Equal("transition", anim.state);
        LoadsAfter(3, "level2");
    }

    [Fact]
    public void PlayerHealthChangesColourEveryFourHitsAndTheTwelfthEndsTheGame()
    {
        var health = New<PlayerHealth>("Health");
        health.playerHealthColor = New<Image>("Health Bar");
        health.player = Player();
        health.player.AddComponent<PlayerController>();
        Host.Step(dt);
        var stages = new[] { Color.green, Color.yellow, Color.red, Color.black };
        Assert.Equal(Color.green, health.playerHealthColor.color);
        // Each hit deals 0.5 and hit / 4 picks the stage: hits 1 to 3 stay green, 4 to 7 yellow, 8
        // to 11 red, and the twelfth, 6 damage in all, shows black and loads the menu.
        for (int hit = 1; hit <= 12; hit++)
        {
            // Checked before every hit, so the menu loads on the twelfth hit and no earlier.
            Assert.Null(SceneManager.loadedScene);
            health.DealDamage(0.5f);
            Assert.Equal(stages[hit / 4], health.playerHealthColor.color);
        }
        Assert.Equal("menu", SceneManager.loadedScene);
    }

    [Fact]
    public void RainbowEffectShowsTheEightPureColours()
    {
        var renderer = New<Renderer>("Rainbow");
        renderer.gameObject.AddComponent<RainbowEffect>();
        var material = renderer.material;
        var seen = new HashSet<Color>();
        for (int i = 0; i < 200; i++)
        {
            Host.Step(dt);
            seen.Add(material.color);
        }
        Assert.Equal(8, seen.Count);
        // c * (1 - c) is zero only for a channel of 0 or 1, so each colour is a corner of the RGB
        // cube, and 8 distinct corners are all of them.
        Assert.All(seen, c => Assert.Equal(0, c.r * (1 - c.r) + c.g * (1 - c.g) + c.b * (1 - c.b)));
    }

    [Fact]
    public void SelfDestructRemovesItsObjectAfterOneSecond()
    {
        var shot = New<SelfDestruct>("Shot").gameObject;
        // Still present after 8 frames; removed on the 9th.
        Run(1);
        Assert.Contains(shot, Host.Objects);
        Host.Step(dt);
        Assert.DoesNotContain(shot, Host.Objects);
    }

    [Fact]
    public void TrackPlayerHomesOnThePlayerAndStaysWithoutOne()
    {
        var shot = New<TrackPlayer>("Shot");
        // With no tagged player in the world the shot keeps still.
        Host.Step(dt);
        Assert.Equal(Vector3.zero, shot.transform.position);
        Player().transform.position = new Vector3(3, 4, 0);
        Host.Step(dt);
        // The player at (3, 4) is 5 away in direction (0.6, 0.8); one frame of 0.625 along it
        // gives (0.375, 0.5).
        Near(new Vector3(0.375f, 0.5f, 0), shot.transform.position);
    }

    [Fact]
    public void WaveForwardTravelsAlongItsOwnRightAxis()
    {
        var wave = New<waveForward>("Wave");
        // A quarter turn about z, so the right axis points up and one frame moves the wave to (0,
        // 0.625, 0).
        wave.transform.rotation = new Quaternion(0, 0, 0.70710678f, 0.70710678f);
        Host.Step(dt);
        Near(new Vector3(0, 0.625f, 0), wave.transform.position);
    }

    [Fact]
    public void AttackEventsSpawnATravellingWaveAndFreeThePlayer()
    {
        var controller = Player().AddComponent<PlayerController>();
        controller.transform.position = new Vector3(2, 1, 0);
        // A half turn about z, so the player's right axis points along -x.
        controller.transform.rotation = new Quaternion(0, 0, 1, 0);
        controller.projectile = Host.Prefab("Wave");
        controller.projectile.AddComponent<waveForward>();
        var attack = New<activateMove>("Attack");
        attack.playerChar = controller.gameObject;
        attack.waveAttack();
        Host.Step(dt);
        // The wave starts at the player's position with its rotation and travels 0.625 along -x in
        // one frame: 2 - 0.625 = 1.375.
        Near(new Vector3(1.375f, 1, 0), Host.Objects.Single(g => g.name == "Wave(Clone)").transform.position);
        Assert.False(controller.canMove);
        attack.activateMovement();
        Assert.True(controller.canMove);
    }

    [Fact]
    public void BossPlaysMovesOfItsPhaseAfterStartAIAndTheLastPhaseEndsTheFight()
    {
        var anim = New<Animator>("Boss");
        var ai = anim.gameObject.AddComponent<bossBehavior>();
        ai.waitTimes = new[] { 3f, 2f, 1f, 0.5f };
        anim.gameObject.AddComponent<BossAnimHandler>().fade = New<Animator>("Fade").gameObject;
        Run(1);
        Assert.Null(anim.state);
        ai.startAI();
        Host.Step(dt);
        Assert.Contains(anim.state, new[] { "raiseArmR", "raiseArmL" });
        anim.state = null;
        // With the first wait of 3 seconds no move starts in 24 frames; the 25th plays one.
        Run(3);
        Assert.Null(anim.state);
        Host.Step(dt);
        Assert.NotNull(anim.state);
        ai.changePhase();
        Assert.Equal(2f, ai.waitFor);
        // After the third change the boss is in its last phase, which plays death instead of a
        // move.
        ai.changePhase();
        ai.changePhase();
        anim.state = null;
        while (anim.state == null) Host.Step(dt);
        Assert.Equal("death", anim.state);
        anim.state = null;
        // The fight ends by loading thankYou 13 seconds after death, with no further boss
        // animation.
        LoadsAfter(13, "thankYou");
        Assert.Null(anim.state);
    }

    [Fact]
    public void BossAnimationEventsReachTheirObjects()
    {
        var anim = New<Animator>("Boss");
        var handler = anim.gameObject.AddComponent<BossAnimHandler>();
        var (bar, fade, dust1, dust2) = (New<Animator>("Boss Bar"), New<Animator>("Fade"), New<Animator>("Dust 1"), New<Animator>("Dust 2"));
        (handler.bossBar, handler.fade, handler.dustClouds1, handler.dustClouds2) = (bar.gameObject, fade.gameObject, dust1.gameObject, dust2.gameObject);
        dust1.gameObject.AddComponent<playDust>();
        dust2.gameObject.AddComponent<playDust>();
        var source = New<AudioSource>("Sound");
        var clips = new[] { new AudioClip(), new AudioClip(), new AudioClip { name = "stomp" } };
        source.gameObject.AddComponent<playSound>().mySounds = clips;
        handler.mySoundSource = source.gameObject;
        // Only index 4 is filled, the entry spawnRHand copies.
        handler.parts = new[] { null, null, null, null, Host.Prefab("Hand") };
        Host.Step(dt);

        handler.dust1();
        handler.dust2();
        Assert.Equal(("dustanimation", "dustanimation"), (dust1.state, dust2.state));
        handler.playStomp();
        Assert.Same(clips[2], source.clip);
        handler.spawnRHand();
        Assert.Single(Host.Objects, g => g.name == "Hand(Clone)");
        // Indices outside the move range play nothing.
        handler.playMove(-1);
        handler.playMove(6);
        Assert.Null(anim.state);

        handler.removeBar();
        Assert.Equal("BossBarExit", bar.state);
        // The fade starts on the 40th frame, 5 seconds after removeBar, and the scene loads 3
        // seconds later.
        Run(4.875f);
        Assert.Null(fade.state);
        Host.Step(dt);
        Assert.Equal("FadeBlack", fade.state);
        LoadsAfter(3, "thankYou");
    }

    [Fact]
    public void ShakeMainShakesTheCameraWhileLockCamXKeepsMovingIt()
    {
        var cam = New<Camera>("Camera");
        cam.gameObject.tag = "MainCamera";
        cam.gameObject.AddComponent<lockCamX>().player = new[] { new GameObject("Player") };
        // The far-left player makes lockCamX move the camera 0.625 a frame, so its unshaken
        // position is -1.25 after two frames.
        cam.GetComponent<lockCamX>().player[0].transform.position = new Vector3(-20, 0, 0);
        var shake = cam.gameObject.AddComponent<CameraShake>();
        Host.Step(dt);
        New<BossAnimHandler>("Boss").shakeMain();
        Host.Step(dt);
        // The shake offsets the camera by exactly shakeAmount from where lockCamX put it, to 4
        // decimal places.
        Assert.Equal(shake.shakeAmount, (cam.transform.position - new Vector3(-1.25f, 0, 0)).magnitude, 4);
        Run(0.5f);
        // Six frames of 0.625 give -3.75, so the shake is over and never held back the follow
        // movement.
        Near(new Vector3(-3.75f, 0, 0), cam.transform.position);
    }

    [Fact]
    public void SpawnRocksAndSpawnBombLeaveACopyAtTheSpawner()
    {
        var spawner = New<DebrisSpawner>("Debris Spawn");
        spawner.transform.position = new Vector3(4, 6, 0);
        spawner.debris = Host.Prefab("Rock");
        spawner.bomb = Host.Prefab("Bomb");
        var handler = New<BossAnimHandler>("Boss");
        handler.debrisSpawn = spawner.gameObject;
        handler.spawnRocks();
        handler.spawnBomb();
        // Each call leaves exactly one copy, at the spawner's position rather than the handler's.
        Assert.Equal(new Vector3(4, 6, 0), Host.Objects.Single(g => g.name == "Rock(Clone)").transform.position);
        Assert.Equal(new Vector3(4, 6, 0), Host.Objects.Single(g => g.name == "Bomb(Clone)").transform.position);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void CountDownTransitionFadesThenLoadsThreeSecondsLater(bool isCount)
    {
        var fade = New<Animator>("Fade");
        var countDown = New<countDownTransition>("Count Down");
        countDown.fade = fade.gameObject;
        countDown.levelName = "level1";
        countDown.isCount = isCount;
        // After 79 frames nothing has faded; the 80th, at 10 seconds, fades on its own when
        // isCount is true and otherwise only because Space is pressed on that frame.
        Run(9.875f);
        Assert.Null(fade.state);
        if (!isCount) Input.PressKey(KeyCode.Space);
        Host.Step(dt);
        Assert.Equal("fadeBlack", fade.state);
        LoadsAfter(3, "level1");
    }

    [Fact]
    public void EscapeReturnsToTheTitleAndOtherKeysDoNot()
    {
        New<returnToTitle>("Title");
        Input.PressKey(KeyCode.Space);
        Host.Step(dt);
        Assert.Null(SceneManager.loadedScene);
        Input.PressKey(KeyCode.Escape);
        Host.Step(dt);
        Assert.Equal("menu", SceneManager.loadedScene);
    }

    [Fact]
    public void TriggerStartWakesTheBossOnlyForThePlayerAndLeaves()
    {
        var start = New<triggerStart>("Trigger");
        // Each assignment both sets the trigger's field and collects the object for the checks.
        var woken = new[] { start.bar = new GameObject("Bar"), start.boss = new GameObject("Boss"), start.mHP = new GameObject("HP"), start.bossAudio = new GameObject("Audio") };
        foreach (var g in woken) g.SetActive(false);
        start.SendMessage("OnCollisionEnter2D", Touch(new GameObject("Rock")));
        Host.Step(dt);
        Assert.All(woken, g => Assert.False(g.activeSelf));
        start.SendMessage("OnCollisionEnter2D", Touch(Player()));
        Host.Step(dt);
        Assert.All(woken, g => Assert.True(g.activeSelf));
        // After waking the boss the trigger removes itself, so it fires at most once.
        Assert.DoesNotContain(start.gameObject, Host.Objects);
    }
}
