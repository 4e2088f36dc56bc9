/*
 * Builds a rotatable corner tile next to a "Player" runner and a GameInput object. It then drives
 * the tile's Update with released keys or with the GameInput's x position, and checks which turn
 * animation plays, whether the walls and spawn points remain, and that a tile out of range never
 * turns. Corner sets the shared fields, so every test calls it first.
 */
using UnityEngine;
using Xunit;

// Job 11: turning at corners.
public class CornerTests : Scene
{
    canRotate corner;
    GameObject input;

    /// <summary>
    /// z places the tile along the runner, which sits at z 0: the default of 1 is in range, while 2
    /// is out of range in NothingTurnsOutOfRange.
    /// </summary>
    canRotate Corner(float z = 1)
    {
        Runner();
        input = Make("GameInput");
        GameObject tile = Make("Corner", z: z);
        tile.AddComponent<Animation>();
        corner = tile.AddComponent<canRotate>();
        corner.collisionA = Make("Wall A");
        corner.collisionB = Make("Wall B");
        corner.spawnpointA = Make("Spawn A");
        corner.spawnpointB = Make("Spawn B");
        corner.Start();
        return corner;
    }

    /// <summary>
    /// Each key row has a GameInput row with the same effect: q or x 1 turns left and removes both
    /// walls, e or x -1 turns right and keeps them. A key of "" matches no key, so only x decides.
    /// </summary>
    [Theory]
    [InlineData("q", 0, "corridorLeftRotateLeft", true)]
    [InlineData("", 1, "corridorLeftRotateLeft", true)]
    [InlineData("e", 0, "corridorLeftRotateRight", false)]
    [InlineData("", -1, "corridorLeftRotateRight", false)]
    public void AKeyOrTheGameInputTurnsALeftCorridor(string key, float x, string turn, bool wallsGone)
    {
        Corner().corridorLeft = true;
        Input.keysUp.Add(key);
        input.transform.position = new Vector3(x, 0, 0);
        corner.Update();
        Assert.True(corner.animation.IsPlaying(turn));
        // A destroyed GameObject converts to false, so this reads whether each wall was removed.
        Assert.Equal(!wallsGone, (bool)corner.collisionA);
        Assert.Equal(!wallsGone, (bool)corner.collisionB);
    }

    [Fact]
    public void ATTileLosesTheSpawnPointOfItsSideAndTurnsOnlyOnce()
    {
        Corner().corridorT = true;
        Input.keysUp.Add("e");
        corner.Update();
        Input.keysUp.Clear();
        Input.keysUp.Add("q");
        // The second Update gets q and should turn left, but the right turn from the first Update
        // is still the one playing.
        corner.Update();
        Assert.True(corner.animation.IsPlaying("corridorTRotateRight"));
        Assert.False(corner.collisionA);
        // Turning right cleared spawn point B and kept A.
        Assert.True(corner.spawnpointA);
        Assert.False(corner.spawnpointB);
    }

    [Fact]
    public void NothingTurnsOutOfRange()
    {
        Corner(2).corridorLeft = true;
        Input.keysUp.Add("q");
        corner.Update();
        Assert.True(corner.girabile);
        Assert.False(corner.animation.IsPlaying("corridorLeftRotateLeft"));
    }
}
