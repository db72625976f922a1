/*
 * Drives gameplay scripts through simulated frames and checks what they leave on their game
 * objects: cut scenes, zombie movement and attacks, look-at helpers, tweens, the progress bar and
 * saved preferences. Each test builds its objects, advances the engine by a set amount and then
 * asserts positions, animator flags and component state. Timings are cumulative within a test, so
 * each assertion depends on every earlier run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class WorldTests : Fresh
{
    /// <summary>
    /// Rounds to two decimals so tuple comparisons hold despite float drift: for example, 3.2000002
    /// becomes 3.2.
    /// </summary>
    static float R(float value) => MathF.Round(value, 2);

    [Fact]
    public void BossCutSceneWalksJumpsAndHandsTheCameraBack()
    {
        var boss = new GameObject("Boss");
        boss.transform.position = new Vector3(0, 0, -1);
        var anim = boss.AddComponent<Animator>();
        var agent = boss.AddComponent<NavMeshAgent>();
        agent.stoppingDistance = 0.5f;
        var camera = new GameObject("Camera").AddComponent<Camera>();
        // The cut scene's root object is itself, so when it removes its root at the end, the
        // component goes with it.
        var cut = Scenes.Build<DestroyMonsterCamera>(c =>
        {
            Scenes.Fill(c);
            (c.time, c.timeForWalk, c.camera, c.anim, c.agent, c.boss, c.mianObject) = (4, 0.5f, camera.gameObject, anim, agent, boss, c.gameObject);
            c.destination.position = new Vector3(0, 0, 3);
        });
        // While the cut scene plays, the player camera and the disabled object stay off and the
        // player UI is hidden.
        Assert.False(camera.enabled || cut.disableObject.activeSelf);
        Assert.Equal(0f, cut.PlayerUi.alpha);

        // At 0.4 seconds the walk delay of 0.5 has not passed, so the boss is still at its start;
        // by 0.6 it is walking.
        Engine.Run(0.4f);
        Assert.Equal(-1f, boss.transform.position.z);
        Engine.Run(0.2f);
        Assert.True(anim.GetBool("IsWalk"));
        Engine.Run(1.2f);
        Assert.True(anim.GetBool("IsJump"));
        // The boss stops short of the destination by its stopping distance: 3 - 0.5 = 2.5, hence
        // the 2.4 to 2.6 window.
        Assert.InRange(boss.transform.position.z, 2.4f, 2.6f);
        Assert.NotNull(boss.GetComponent<Rigidbody>());
        Assert.Null(boss.GetComponent<NavMeshAgent>());
        Engine.Run(1);
        Assert.False(anim.applyRootMotion);
        Engine.Run(1.5f);
        Assert.True(camera.enabled && cut.disableObject.activeSelf);
        // A destroyed Unity object compares equal to null, so this checks that the cut scene
        // removed itself.
        Assert.True(cut == null);
    }

    [Fact]
    public void LevelFourCutSceneHandsThePlayerBackAndRemovesItself()
    {
        var player = new GameObject("Player");
        var anim = player.AddComponent<Animator>();
        var body = player.AddComponent<CapsuleCollider>();
        var companion = new GameObject("Companion");
        var cut = Scenes.Build<Level4CutScene>(c =>
            (c.time, c.playerCam, c.player, c.mainCutObject, c.compainonFollowObj) = (1, new GameObject("PlayerCam"), player, c.gameObject, companion));
        Assert.False(cut.playerCam.activeSelf);

        // Elapsed time is 1.1, just past the cut scene's time of 1.
        Engine.Run(1.1f);
        Assert.False(anim.applyRootMotion);
        Assert.Equal(492f, companion.transform.localPosition.z);
        Engine.Run(1);
        Assert.False(body.enabled);
        Assert.True(cut.playerCam.activeSelf);
        Assert.True(cut == null);
    }

    [Fact]
    public void ZombieFindsTheTargetWalksToItAndAttacks()
    {
        new GameObject("Target") { tag = "target" }.transform.position = new Vector3(0, 0, 3);
        var zombie = new GameObject("Zombie");
        zombie.transform.position = new Vector3(0, 0, 6);
        var anim = zombie.AddComponent<Animator>();
        zombie.AddComponent<NavMeshAgent>().stoppingDistance = 0.2f;
        zombie.AddComponent<ZombieAI_Agent>();

        // Up to 1.9 seconds the zombie has neither moved nor flagged movement; by 2.1 it is
        // moving.
        Engine.Run(1.9f);
        Assert.False(anim.GetBool("IsMove"));
        Assert.Equal(6f, zombie.transform.position.z);
        Engine.Run(0.2f);
        Assert.True(anim.GetBool("IsMove"));
        Engine.Run(1.2f);
        Assert.True(anim.GetBool("IsAttack"));
        Assert.False(anim.GetBool("IsMove"));
        // It halts at the target plus its stopping distance: 3 + 0.2 = 3.2.
        Assert.InRange(zombie.transform.position.z, 3.1f, 3.2f);
    }

    [Fact]
    public void AttackerStopsOnADeadTargetAndTheDeadPickAnyOfTheSevenDeaths()
    {
        var anim = new GameObject("Zombie").AddComponent<Animator>();
        anim.SetBool("IsAttack", true);
        var hand = new GameObject("Hand");
        hand.transform.SetParent(anim.transform);
        hand.AddComponent<DamageOpponent>();
        var victim = new GameObject("Victim").AddComponent<DamageManager>();
        victim.hp = 10;
        var body = new GameObject("Body");
        body.transform.SetParent(victim.transform);
        body.AddComponent<CustomDamager>();

        // The victim still has 10 hp, so the first hit leaves the attack flag set; it clears only
        // after hp is set to 0.
        hand.SendMessage("OnCollisionEnter", new Collision { gameObject = body });
        Assert.True(anim.GetBool("IsAttack"));
        victim.hp = 0;
        hand.SendMessage("OnCollisionEnter", new Collision { gameObject = body });
        Assert.False(anim.GetBool("IsAttack"));

        var deaths = new HashSet<int>();
        for (int i = 0; i < 200; i++)
        {
            // Components are added while the object is inactive, then it is activated so
            // TargetDeath starts with the Animator already present.
            var dead = Scenes.Inactive("Dead");
            var deadAnim = dead.AddComponent<Animator>();
            dead.AddComponent<TargetDeath>();
            dead.SetActive(true);
            // Single also requires that exactly one of Death1 to Death7 is set on each new object.
            deaths.Add(Enumerable.Range(1, 7).Single(n => deadAnim.GetBool("Death" + n)));
        }
        // With 200 draws, the chance that one of seven equal outcomes never appears is about 7 ×
        // (6/7)^200, roughly 3e-13.
        Assert.Equal(7, deaths.Count);
    }

    [Fact]
    public void LookAtHelpersFaceTheirTargetsAndParticlesVanish()
    {
        var camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(10, 0, 0);
        new GameObject("Zombie") { tag = "Zombie" }.transform.position = new Vector3(0, 0, -5);
        var enemy = new GameObject("Enemy").AddComponent<LockAtPlayer>();
        var bullet = new GameObject("Bullet").AddComponent<LookAtBullet>();
        bullet.target = camera.transform;
        var follower = new GameObject("Follower").AddComponent<LookAtEnemey>();
        var particle = new GameObject("Blood").AddComponent<DestroyParticle>();
        LevelManager.LevelEnd = false;

        Engine.Frame(OneFrame);
        // The camera lies along +x from the origin, so both the enemy and the bullet face a yaw of
        // 90.
        Assert.Equal((90f, 90f), (enemy.transform.eulerAngles.y, bullet.transform.eulerAngles.y));
        // The follower sits at the zombie plus (2, 2, 2): for z, -5 + 2 = -3.
        Assert.Equal((2f, 2f, -3f), (follower.transform.position.x, follower.transform.position.y, follower.transform.position.z));
        LockAtPlayer.Died = true;
        camera.transform.position = new Vector3(0, 0, 10);
        Engine.Run(2);
        // Once Died is set, moving the camera no longer turns the enemy, so its yaw stays at 90.
        Assert.Equal(90f, enemy.transform.eulerAngles.y);
        Assert.True(particle == null);
    }

    [Fact]
    public void DecorationsTweenOnceOrLoopAsSet()
    {
        var pulse = Scenes.Build<itwenScalLoop>(t => (t.xNewScl, t.yNewScl, t.zNewScl, t.scalingtime) = (2, 2, 2, 1));
        var sign = Scenes.Build<itweenMoveAndRotate>(t =>
            (t.xNew, t.movingtime, t.yNewRot, t.rotatingtime, t.xNewScl, t.scalingtime) = (4, 1, 80, 1, 3, 1));
        var banner = Scenes.Build<Itween_Ui>(t => (t.xNew, t.movingtime, t.yNewRot, t.rotatingtime, t.xNewScl, t.scalingtime) = (4, 1, 80, 1, 2, 1));
        var once = Scenes.Build<itweenOnlyScale>(t => (t.xNewScl, t.scalingtime) = (2, 1));
        // With Istrue set, the same tween does not rest at its end value: at the later check, the
        // one-shot copy reads 2 while this one reads 1.8.
        var pingPong = Scenes.Build<itweenOnlyScale>(t => (t.xNewScl, t.scalingtime, t.Istrue) = (2, 1, true));
        var gun = new GameObject("Gun").AddComponent<MoveLeftToRight>();
        gun.transform.localPosition = new Vector3(5, 1, 1);
        gun.MoveObject(3);

        // The scripts start their tweens in Start, so these run one frame behind.
        Engine.Run(1.22f);
        Assert.Equal(1.8f, pulse.transform.localScale.x, 2);
        Assert.Equal((3.2f, 16f, 3f), (R(sign.transform.localPosition.x), R(sign.transform.localEulerAngles.y), R(sign.transform.localScale.x)));
        Assert.Equal((3.2f, 16f, 1.8f), (R(banner.transform.localPosition.x), R(banner.transform.localEulerAngles.y), R(banner.transform.localScale.x)));
        Assert.Equal((2f, 1.8f), (R(once.transform.localScale.x), R(pingPong.transform.localScale.x)));
        Engine.Run(1);
        // Starting from x = 5, MoveObject(3) leaves the gun at x = 2, and y and z read 0.
        Assert.Equal((2f, 0f, 0f), (gun.transform.localPosition.x, gun.transform.localPosition.y, gun.transform.localPosition.z));
    }

    [Fact]
    public void ProgressBarFillsThreeHundredthsPerLevelOfEpisodeOnePlusOne()
    {
        PlayerPrefManager.SetCurrentLevel(9, "1");
        var state = Scenes.Build<PlayerState>(Scenes.Fill);

        // Level 9 of episode "1" gives (9 + 1) × 0.03 = 0.3.
        Assert.Equal(0.3f, state.playerState.fillAmount, 3);
        Assert.Contains("OpenURL: https://studio-one.example/privacy-policy", Printed(state.PrivacyPolicyBtn));
        Assert.True(state.ButtonSound.isPlaying);
    }

    [Fact]
    public void SavedProgressSurvivesARestartAndResetClearsIt()
    {
        PlayerPrefManager.SetGold(12);
        PlayerPrefManager.SetLevelStar(3, "2", "5");
        Preferences.Instance.Level = 4;
        PlayerPrefManager.SetMoney(99);
        Engine.Reset();

        // Gold and the star count survive the reset, but the money set just before it reads 0.
        Assert.Equal((12, 3, 0), (PlayerPrefManager.GetGold(), PlayerPrefManager.GetLevelStar("2", "5"), PlayerPrefManager.GetMoney()));
        Assert.Equal(4, Preferences.Instance.Level);
        Preferences.Instance.Reset();
        Engine.Reset();
        // Preferences.Instance.Reset clears gold and stars, and they stay cleared across the next
        // engine reset.
        Assert.Equal((0, 0), (PlayerPrefManager.GetGold(), PlayerPrefManager.GetLevelStar("2", "5")));
    }
}
