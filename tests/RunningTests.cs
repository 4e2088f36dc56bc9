/*
 * Drives running inside the scene that Level builds. Update adds points, moves the coins, spawns
 * enemies once the runner passes posizioneSpawn, reacts to clicks on the pause, resume, exit,
 * continue and back buttons, and turns the meshes towards a clicked target while there is ammo.
 * Clicks use the positions where Level places each button. Effects are read back from
 * Time.timeScale, the loaded level name, PlayerPrefs and the copied prefabs. The last test checks
 * that bought slingshot tiers choose the audio clip and the visible slingshot.
 */
using UnityEngine;
using Xunit;

// Jobs 1, 2, 3 and 13: running's level tick, menu buttons, turn animation and slingshot upgrades.
public class RunningTests : Scene
{
    /// <summary>
    /// Every threshold is 1, so any roll below 1 lands in the first band, NewPlatform1, placed at
    /// the point's z of 40.
    /// </summary>
    static SpawnEnemy Spawner(running run)
    {
        SpawnEnemy spawn = run.spawner.AddComponent<SpawnEnemy>();
        spawn.spawnPoint = Make("Enemy point", 0, 0, 40);
        spawn.NewPlatform1 = Prefab("Enemy");
        // Every roll falls in the first band.
        for (int i = 1; i <= 21; i++)
            Set(spawn, "selettore" + i, 1f);
        return spawn;
    }

    [Fact]
    public void LevelTickCountsPointsFollowsCoinsAndSpawnsAfterTheSpawnDistance()
    {
        // The saved startHall of 30 becomes the hall count at Start.
        PlayerPrefs.SetInt("startHall", 30);
        running run = Level();
        Spawner(run);
        run.posizioneSpawn = 5;
        run.Start();
        Assert.Equal(30, run.halls);
        // Forty-nine Updates add no points, and the fiftieth adds the first 10.
        for (int frame = 1; frame < 50; frame++)
            run.Update();
        Assert.Equal(0, run.points);
        run.coin = 3;
        run.Update();
        Assert.Equal(10, run.points);
        // The coins transform's x follows run.coin, here 3.
        Assert.Equal(3, run.coinsTransform.position.x);
        Assert.Empty(Clones("Enemy"));

        // At z 6 the runner has passed the spawn distance of 5, so one enemy appears at z 40; at z
        // 0 none did.
        run.transform.position = new Vector3(0, 0, 6);
        run.Update();
        GameObject enemy = Assert.Single(Clones("Enemy"));
        Assert.Equal(40, enemy.transform.position.z);
    }

    [Theory]
    [InlineData("paused", 0, 1)]
    [InlineData("spawn off", 10, 0)]
    [InlineData("MainMenu", 0, 0)]
    public void PausingStopsPointsTheSpawnFlagStopsSpawnsOtherLevelsStopBoth(string how, int points, int spawned)
    {
        running run = Level();
        Spawner(run);
        run.posizioneSpawn = 5;
        run.Start();
        if (how == "paused")
            Time.timeScale = 0;
        if (how == "spawn off")
            run.spawn = false;
        if (how == "MainMenu")
            Application.LoadLevel("MainMenu");
        run.transform.position = new Vector3(0, 0, 6);
        for (int frame = 0; frame < 80; frame++)
            run.Update();
        Assert.Equal(points, run.points);
        Assert.Equal(spawned, Clones("Enemy").Length);
    }

    [Fact]
    public void PauseThenResume()
    {
        running run = Level();
        run.Start();
        // This click lands on the Pause button at (300, 200); the next one lands on Resume at
        // (300, 150).
        Click(300, 200);
        run.Update();
        Assert.Equal(0, Time.timeScale);
        Assert.True(run.pausaMenu.active);
        Assert.False(run.pausaBut.active);

        Click(300, 150);
        run.Update();
        Assert.Equal(1, Time.timeScale);
        // GameObject.Find skips inactive objects, so this shows the Resume menu hidden again.
        Assert.False(GameObject.Find("Resume"));
        Assert.True(run.pausaBut.active);
    }

    [Fact]
    public void ContinueFloorsHallsToTensAndSavesThemForTheReloadedLevel()
    {
        PlayerPrefs.SetInt("startHall", 30);
        running run = Level();
        run.Start();
        run.halls = 47;
        run.gameoverMenu.SetActiveRecursively(true);
        Click(400, 200);
        run.Update();
        // Continue floors 47 to 40, hides the game over menu and reloads test2.
        Assert.Equal(40, run.halls);
        Assert.False(run.gameoverMenu.active);
        Assert.Equal("test2", Application.loadedLevelName);
        running again = Runner();
        again.Start();
        // The new runner's Start reads 40, not the startHall of 30 set earlier, so the floored
        // count was saved where Start reads it.
        Assert.Equal(40, again.halls);
    }

    [Fact]
    public void ExitClearsHallsUnpausesAndLoadsTheMainMenu()
    {
        PlayerPrefs.SetInt("halls", 30);
        running run = Level();
        run.Start();
        // Exit sits in the pause menu, so the game is paused first to show it.
        Click(300, 200);
        run.Update();
        Click(300, 120);
        run.Update();
        Assert.Equal(0, PlayerPrefs.GetInt("halls"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("test3", true)]
    [InlineData("test4", false)]
    public void BackShowsGameOverOnlyInTest2AndTest3(string level, bool handled)
    {
        running run = Level();
        run.Start();
        run.coinstoreMenu.SetActiveRecursively(true);
        // In test3, Back hides the coin store and shows game over; in test4 both menus stay as
        // they were.
        Application.LoadLevel(level);
        Click(400, 150);
        run.Update();
        Assert.Equal(handled, run.gameoverMenu.active);
        Assert.Equal(!handled, run.coinstoreMenu.active);
    }

    [Theory]
    [InlineData(-2, 1, "rotateLeft")]
    [InlineData(2, 1, "rotateRight")]
    [InlineData(2, 0, null)]
    public void ClickOnATargetTurnsTowardsItWhileThereIsAmmo(float x, int palline, string turn)
    {
        running run = Level();
        // A porta door at x -2 or 2; a click there turns towards its side, except with no ammo.
        Make("Door", x, 0, 5, "porta", true);
        run.Start();
        run.palline = palline;
        Click(x, 0);
        run.Update();
        foreach (GameObject mesh in new[] { run.animation2PlayerMesh, run.reflected2PlayerMesh })
        {
            Assert.Equal(turn == "rotateLeft", mesh.animation.IsPlaying("rotateLeft"));
            Assert.Equal(turn == "rotateRight", mesh.animation.IsPlaying("rotateRight"));
        }
    }

    [Theory]
    [InlineData("", 1)]
    [InlineData("2", 2)]
    [InlineData("23", 3)]
    [InlineData("234", 4)]
    [InlineData("4", 4)]
    public void HighestBoughtSlingshotAndItsClipWin(string bought, int level)
    {
        // Each character makes a key such as "2shooterstore". The highest bought tier wins, so "4"
        // alone gives level 4 and nothing bought gives 1.
        foreach (char tier in bought)
            PlayerPrefs.SetInt(tier + "shooterstore", 1);
        running run = Runner();
        shooter sling = run.gameObject.AddComponent<shooter>();
        fiondaSwitch change = Make("Slingshots").AddComponent<fiondaSwitch>();
        AudioClip[] clips = new AudioClip[4];
        GameObject[] slingshots = { Make("1"), Prefab("2"), Prefab("3"), Prefab("4") };
        for (int i = 0; i < 4; i++)
        {
            clips[i] = new AudioClip();
            Set(run, "audioFionda" + (i + 1), clips[i]);
            Set(sling, "audioFionda" + (i + 1), clips[i]);
            Set(change, "fionda" + (i + 1), slingshots[i]);
        }

        run.Start();
        sling.Start();
        change.Start();
        Assert.Same(clips[level - 1], run.audioSputa);
        Assert.Same(clips[level - 1], sling.audioSputa);
        for (int i = 0; i < 4; i++)
            Assert.Equal(i == level - 1, slingshots[i].active);
    }
}
