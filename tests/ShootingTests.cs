/*
 * Shoot builds a Level runner with a shooter, turns the target into a bullyHit hit, sets the ammo,
 * places one touch at the target's x and y, and runs one shooter Update. The tests then read back
 * run.palline, the shot sound and whether the target is still active. The last theory skips
 * shooting and calls each hit script's ApplyDamage with shooterMultiplier set to 2, checking
 * points, spawned sections, the second state, the target and any playing sound.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 4 and 5: touch shooting and what the shot targets do.
public class ShootingTests : Scene
{
    running run;
    shooter sling;

    void Shoot(GameObject target, int palline)
    {
        run = Level();
        sling = run.gameObject.AddComponent<shooter>();
        sling.mainCamera = run.mainCamera;
        sling.running = run;
        sling.audioFionda1 = new AudioClip();
        sling.Start();
        target.AddComponent<bullyHit>().secondState = Make("Down");
        target.GetComponent<bullyHit>().Start();
        run.palline = palline;
        // A new Touch has the default phase Began, the only phase the later tests show firing.
        Input.touches = new[] { new Touch { position = new Vector2(target.transform.position.x, target.transform.position.y) } };
        sling.Update();
    }

    [Fact]
    public void TouchOnABullySpendsARoundPlaysTheShotAndHitsIt()
    {
        GameObject bully = Make("Bully", 2, 0, 5, "bully", true);
        Shoot(bully, 2);
        // One of the 2 rounds is spent.
        Assert.Equal(1, run.palline);
        Assert.Same(sling.audioFionda1, sling.audio.clip);
        Assert.True(sling.audio.isPlaying);
        Assert.False(bully.active);
    }

    [Theory]
    [InlineData("porta")]
    [InlineData("armadietto")]
    [InlineData("bell")]
    public void EveryTargetTagCostsOneRound(string tag)
    {
        GameObject target = Make("Target", -2, 1, 5, tag, true);
        Shoot(target, 1);
        Assert.Equal(0, run.palline);
        Assert.False(target.active);
    }

    [Fact]
    public void AFingerHeldOnATargetFiresOnlyInTheFrameItBegins()
    {
        GameObject bully = Make("Bully", 2, 0, 5, "bully", true);
        Shoot(bully, 3);
        // Reactivating the bully means a second shot could still hit; with the touch Stationary
        // none is fired, and 2 of the 3 rounds remain.
        bully.active = true;   // still in the way
        Input.touches[0].phase = TouchPhase.Stationary;
        sling.Update();
        Assert.Equal(2, run.palline);
    }

    [Theory]
    [InlineData(0f, 1)]
    [InlineData(1f, 0)]
    public void NothingHappensWhilePausedOrWithoutAmmo(float timeScale, int palline)
    {
        // Row 0 is paused with one round; row 1 runs with none. Either way nothing is spent,
        // played or hit.
        Time.timeScale = timeScale;
        GameObject bully = Make("Bully", 2, 0, 5, "bully", true);
        Shoot(bully, palline);
        Assert.Equal(palline, run.palline);
        Assert.False(sling.audio.isPlaying);
        Assert.True(bully.active);
    }

    [Theory]
    [InlineData(typeof(bullyHit), 200, false)]
    [InlineData(typeof(doorHit), 200, true)]
    [InlineData(typeof(ArmadiettoHit), 400, true)]
    [InlineData(typeof(bellHit), 600, true)]
    public void AShotTargetSwapsSpawnsHidesOrPlaysAndScoresTimesTheMultiplier(Type type, int points, bool spawns)
    {
        // With multiplier 2, bully and door give 200, the locker 400 and the bell 600. Door,
        // locker and bell copy a section to the spawn point's z of 30. Bully and door show their
        // second state. Only the bell leaves the target active, and only the locker and bell play
        // a sound.
        PlayerPrefs.SetInt("shooterMultiplier", 2);
        running player = Runner();
        GameObject target = Make("Target");
        target.AddComponent<AudioSource>();
        // AddComponent is made generic at run time for the row's type, and dynamic lets the
        // scripts' same-named fields and methods be used without a shared type.
        dynamic script = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(target, null);
        script.secondState = Prefab("Second state");
        script.spawnPoint = Make("Spawn point", 0, 0, 30);
        if (spawns)
            script.NewPlatform1 = Prefab("Section");
        script.Start();
        script.ApplyDamage();
        Assert.Equal(points, player.points);
        Assert.Equal(spawns ? 1 : 0, Clones("Section").Length);
        Assert.All(Clones("Section"), section => Assert.Equal(30, section.transform.position.z));
        Assert.Equal(type == typeof(bullyHit) || type == typeof(doorHit), (bool)script.secondState.active);
        Assert.Equal(type == typeof(bellHit), target.active);
        Assert.Equal(type == typeof(ArmadiettoHit) || type == typeof(bellHit), UnityEngine.Object.FindObjectsOfType<AudioSource>().Any(source => source.isPlaying));
    }
}
