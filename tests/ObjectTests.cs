/*
 * Checks small scripts one at a time: hiding at start, timed destruction, removing a hall on any
 * trigger, bobbing, mouse flight, an instruction box, level loading, a hit counter and a footstep
 * sound. Coroutines are stepped by hand with MoveNext. Time.time, Input.axes and Screen are set
 * directly, and Console output is captured, so no frame loop is needed.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

// Jobs 14 to 20: object lifetime, Float, Fly, Instructions, LoadLevel, fionda and playFoot.
public class ObjectTests : Scene
{
    [Fact]
    public void ObjectsHideAtStartDieOnTimeOrWhenTheHallIsLeft()
    {
        DeactiveAwake hidden = Make("Second state").AddComponent<DeactiveAwake>();
        hidden.Start();
        Assert.False(hidden.gameObject.active);

        DestroyPassed passed = Make("Passed").AddComponent<DestroyPassed>();
        DestroyPassed1 passed1 = Make("Passed 1").AddComponent<DestroyPassed1>();
        // Each Main yields one WaitForSeconds of 30 or 15 seconds, and the object is still present
        // until the routine is resumed past it; gone is read through GameObject's bool conversion.
        foreach (var (routine, seconds, gone) in new (IEnumerator, float, GameObject)[] { (passed.Main(), 30, passed.gameObject), (passed1.Main(), 15, passed1.gameObject) })
        {
            Assert.True(routine.MoveNext());
            Assert.Equal(seconds, ((WaitForSeconds)routine.Current).seconds);
            Assert.True(gone);
            routine.MoveNext();
            Assert.False(gone);
        }

        DestroyHall trigger = Make("Trigger").AddComponent<DestroyHall>();
        trigger.Hall = Make("Hall");
        trigger.OnTriggerEnter(Make("Anything", collider: true).GetComponent<Collider>());
        Assert.False(trigger.Hall);
    }

    [Fact]
    public void FloatBobsWithinHalfItsHeight()
    {
        Float bob = Make("Pickup", y: 1).AddComponent<Float>();
        bob.Start();
        float low = 1, high = 1;
        // Forty samples 0.05 apart over 2 seconds: the height must stay within 0.1 of the start
        // height 1 and reach at least 0.08 each way.
        for (Time.time = 0; Time.time < 2; Time.time += 0.05f)
        {
            bob.Update();
            low = Math.Min(low, bob.transform.position.y);
            high = Math.Max(high, bob.transform.position.y);
        }
        Assert.InRange(low, 0.9f - 1e-5f, 0.92f);
        Assert.InRange(high, 1.08f, 1.1f + 1e-5f);
    }

    [Fact]
    public void FlyTurnsWithTheMouseAndMovesAlongItsOwnAxes()
    {
        Fly fly = Make("Camera").AddComponent<Fly>();
        // A mouse turn of 18 with forward input 1 and a delta of 0.1 ends at x 1 and z 0, so the
        // unit step went along the turned forward axis, not along world z.
        Input.axes["Mouse X"] = 18;
        Input.axes["Vertical"] = 1;
        Time.deltaTime = 0.1f;
        fly.LateUpdate();
        Assert.Equal(1, fly.transform.position.x, 4);
        Assert.Equal(0, fly.transform.position.z, 4);
    }

    [Fact]
    public void InstructionsDrawABoxScaledToTheScreen()
    {
        (Screen.width, Screen.height) = (100, 100);
        StringWriter console = new StringWriter();
        TextWriter before = Console.Out;
        Console.SetOut(console);
        Make("Instructions").AddComponent<Instructions>().OnGUI();
        Console.SetOut(before);
        Assert.StartsWith("GUI.Box (4, 5, 92, 70): Move with the mouse", console.ToString());
    }

    [Fact]
    public void LoadLevelLoadsGame()
    {
        Make("Splash").AddComponent<LoadLevel>().Start();
        Assert.Equal("game", Application.loadedLevelName);
    }

    [Fact]
    public void FiondaCountsOnlyTheCane()
    {
        fionda target = Make("Target").AddComponent<fionda>();
        target.OnTriggerEnter(Make("cane", collider: true).GetComponent<Collider>());
        // Only the object named cane is counted; the one named Player is ignored.
        target.OnTriggerEnter(Make("Player", collider: true).GetComponent<Collider>());
        Assert.Equal(1, target.punti);
    }

    [Fact]
    public void AFootstepPlaysTheSound()
    {
        GameObject mesh = Make("Mesh");
        mesh.AddComponent<AudioSource>();
        mesh.AddComponent<playFoot>();
        // BroadcastMessage reaches playFoot's playAudio on the same object.
        mesh.BroadcastMessage("playAudio");
        Assert.True(mesh.GetComponent<AudioSource>().isPlaying);
    }
}
