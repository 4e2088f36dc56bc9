/*
 * Exercises Player's trigger handling and the scripts it reaches: bullies and other tagged objects
 * that take ApplyDamage through bullyHit, spawner triggers, reset platforms, bonus pickups, the
 * hall counter and the section spawner. Thresholds and prefabs are filled by field name through
 * Set. Roll seeds Random so that the next draw is a known value. Spawned sections and enemies are
 * counted as "(Clone)" copies of inactive prefabs.
 */
using UnityEngine;
using Xunit;

// Jobs 6, 7, 8, 9 and 12: the player's collisions, pickups, platform reset, hall counting and
// section spawns by proximity.
public class HallTests : Scene
{
    /// <summary>
    /// Links Player back to the runner. The SpawnPoint at z 50 is where a spawner trigger puts its
    /// section, as the 50 checked below shows. Start is called by hand because no engine loop runs.
    /// </summary>
    static Player Body(running run)
    {
        Player body = run.gameObject.AddComponent<Player>();
        body.runningScript = run;
        body.audioBully = new AudioClip();
        Make("SpawnPoint", 0, 0, 50);
        body.Start();
        return body;
    }

    // An object that hides when it gets ApplyDamage.
    static GameObject Hittable(string tag)
    {
        // Down is the second state that bullyHit swaps in; its Start runs before any hit arrives.
        GameObject target = Make("Target", tag: tag, collider: true);
        target.AddComponent<bullyHit>().secondState = Prefab("Down");
        target.GetComponent<bullyHit>().Start();
        return target;
    }

    [Fact]
    public void RunningIntoABullyPlaysItsSoundCountsItAndHitsIt()
    {
        Player body = Body(Runner());
        GameObject bully = Hittable("bully");
        body.OnTriggerEnter(bully.GetComponent<Collider>());
        Assert.Same(body.audioBully, body.audio.clip);
        Assert.True(body.audio.isPlaying);
        Assert.Equal(1, body.bullyHit);
        // The bully object is hidden by the hit.
        Assert.False(bully.active);
    }

    // The roll equals selettore[edge]: the thresholds below it are 0 and those above it 1.
    [Theory]
    [InlineData(2, 3, false)]
    [InlineData(4, 5, true)]
    [InlineData(7, 7, false)]
    public void ASpawnerTriggerRollsTheSectionOfItsBand(int edge, int section, bool spawn)
    {
        running run = Runner();
        Player body = Body(run);
        float roll = Roll(edge);
        // With edge 4, selettore1 to 3 are 0, selettore4 equals the roll, 5 to 7 are 1, and
        // Section5 spawns, so a roll equal to a threshold falls in the band above it. With edge 7
        // no band is left above, and Section7 spawns.
        for (int i = 1; i <= 7; i++)
        {
            Set(body, "selettore" + i, i < edge ? 0 : i == edge ? roll : 1f);
            Set(body, "NewPlatform" + i, Prefab("Section" + i));
        }
        // run.spawn starts opposite to the expected value in every row, so each row checks that
        // the trigger flips it.
        run.spawn = !spawn;
        body.OnTriggerEnter(Make("Trigger", tag: "spawner", collider: true).GetComponent<Collider>());
        Assert.Equal(50, Assert.Single(Clones("Section" + section)).transform.position.z);
        Assert.Equal(spawn, run.spawn);
    }

    // With the default thresholds only the first five bands are open.
    [Theory]
    [InlineData(0.2f, 2)]
    [InlineData(0.8f, 5)]
    [InlineData(1f, 0)]
    public void AnEnemyRollSpawnsTheBandItFallsIn(float roll, int band)
    {
        // spawnEnemy takes the roll as an argument, so no seeding is needed: 0.2 picks Enemy2, 0.8
        // picks Enemy5, and 1 lies past every open band.
        SpawnEnemy spawn = Make("Spawner").AddComponent<SpawnEnemy>();
        spawn.spawnPoint = Make("Enemy point");
        for (int i = 1; i <= 21; i++)
            Set(spawn, "NewPlatform" + i, Prefab("Enemy" + i));
        spawn.spawnEnemy(roll);
        for (int i = 1; i <= 21; i++)
            Assert.Equal(i == band ? 1 : 0, Clones("Enemy" + i).Length);
    }

    [Theory]
    [InlineData("resetta", true)]
    [InlineData("porta", false)]
    public void OnlyResettaGetsResetAndEveryOtherTagApplyDamage(string tag, bool reset)
    {
        Player body = Body(Runner());
        GameObject trigger = Hittable(tag);
        // On the same tagged target, resetta puts the platform back at z 0 and leaves the target
        // active, while porta leaves the platform at 80 and the hit hides the target.
        resetHit resetHit = trigger.AddComponent<resetHit>();
        resetHit.NewPlatform1 = Make("Platform", z: 80);
        body.OnTriggerEnter(trigger.GetComponent<Collider>());
        Assert.Equal(reset ? 0 : 80, resetHit.NewPlatform1.transform.position.z);
        Assert.Equal(reset, trigger.active);
    }

    [Fact]
    public void ResetMovesThePlatformToZZero()
    {
        Runner();
        resetHit resetHit = Make("Reset").AddComponent<resetHit>();
        // Only z is reset: x 1 and y 2 stay as they were.
        resetHit.NewPlatform1 = Make("Platform", 1, 2, 30);
        resetHit.Start();
        resetHit.Reset();
        Assert.Equal(new Vector3(1, 2, 0), resetHit.NewPlatform1.transform.position);
    }

    static bonusObjectGrab Pickup(string tag, GameObject coin = null)
    {
        GameObject pickup = Make("Pickup", tag: tag);
        pickup.AddComponent<AudioSource>();
        bonusObjectGrab grab = pickup.AddComponent<bonusObjectGrab>();
        grab.Coin = coin;
        grab.Start();
        // The pickup is collected here, so every caller gets an already-grabbed item.
        grab.ApplyDamage();
        return grab;
    }

    [Theory]
    [InlineData("coin")]
    [InlineData("panino")]
    [InlineData("squadretta")]
    [InlineData("matita")]
    [InlineData("libro")]
    [InlineData("penna")]
    [InlineData("quaderno")]
    public void EachPickupCountsItselfAndGoesACoinWithItsModel(string tag)
    {
        running run = Runner();
        GameObject coinModel = Make("Coin model");
        bonusObjectGrab grab = Pickup(tag, coinModel);
        Assert.Equal(100, run.points);
        Assert.False(grab.gameObject.active);
        // The coin model is destroyed for every tag except coin. The loop then checks that only
        // the counter named after the tag is 1.
        Assert.Equal(tag != "coin", (bool)coinModel);
        foreach (string item in new[] { "coin", "panino", "squadretta", "matita", "libro", "penna", "quaderno", "palline" })
            Assert.Equal(item == tag ? 1 : 0, (int)typeof(running).GetField(item).GetValue(run));
    }

    [Theory]
    [InlineData(0, 100, 20)]
    [InlineData(3, 300, 60)]
    public void AmmoFollowsTheMultiplier(int multiplier, int points, int palline)
    {
        // Row 0 leaves shooterMultiplier unset, and palline then gives 100 points and 20 rounds.
        // With 3, both triple to 300 and 60.
        if (multiplier > 0)
            PlayerPrefs.SetInt("shooterMultiplier", multiplier);
        running run = Runner();
        Pickup("palline");
        Assert.Equal(points, run.points);
        Assert.Equal(palline, run.palline);
    }

    [Fact]
    public void AHallCountsOnceWithinRange()
    {
        running run = Runner();
        run.posizioneSpawn = 50;
        // The hall end at z 3 is out of range for the runner at z 0 and counts nothing. At z 1.5
        // it counts, and the two Updates still add only one hall, 250 points, and move
        // posizioneSpawn from 50 to 79.
        hallCounter counter = Make("Hall end", z: 3).AddComponent<hallCounter>();
        counter.Start();
        counter.Update();
        Assert.Equal(0, run.halls);
        run.transform.position = new Vector3(0, 0, 1.5f);
        counter.Update();
        counter.Update();
        Assert.Equal(1, run.halls);
        Assert.Equal(250, run.points);
        Assert.Equal(79, run.posizioneSpawn);
    }

    [Theory]
    [InlineData(68, 50, 11)]
    [InlineData(69, 50, 10)]
    [InlineData(75, 50, 10)]
    [InlineData(5, 10, 10)]
    public void SpawnDistanceShrinksWithHallsDownToTen(int halls, float spawn, float expected)
    {
        running run = Runner();
        (run.halls, run.posizioneSpawn) = (halls, spawn);
        // This hall end sits at the runner's z of 0, so one Update counts. Starting at 68 halls
        // gives 11, starting at 69 or more gives 10, and a distance already at 10 stays 10.
        hallCounter counter = Make("Hall end").AddComponent<hallCounter>();
        counter.Start();
        counter.Update();
        Assert.Equal(expected, run.posizioneSpawn);
    }

    // A section spawner 3 ahead with NewPlatform1-5; the roll equals selettore[edge], the
    // thresholds below are 0 and selettore5 is 1 unless it is the edge.
    [Theory]
    [InlineData(4, 1)]
    [InlineData(5, 0)]
    public void ASectionSpawnsOnceNearThePlayerButNotOnItsUpperEdge(int edge, int spawned)
    {
        running run = Runner();
        // The part at z 3 does not spawn while the runner is at z 0. The first Update after the
        // runner moves to z 1.5 is followed by another once Roll has reseeded Random, so that
        // Update draws the chosen roll again.
        spawnPart part = Make("Part", z: 3).AddComponent<spawnPart>();
        part.spawnPoint = Make("Spawn point", 0, 0, 60);
        for (int i = 1; i <= 5; i++)
            Set(part, "NewPlatform" + i, Prefab("Section" + i));
        float roll = Roll(edge);
        part.selettore1 = part.selettore2 = part.selettore3 = 0;
        part.selettore4 = edge == 4 ? roll : 0;
        part.selettore5 = edge == 5 ? roll : 1;
        part.Start();
        part.Update();
        Assert.False(part.spawned);
        run.transform.position = new Vector3(0, 0, 1.5f);
        part.Update();
        Roll(edge);
        part.Update();
        Assert.True(part.spawned);
        // Section5 is the band above selettore4. When the roll equals selettore5 itself, the part
        // is marked spawned but copies nothing.
        Assert.Equal(spawned, Clones("Section5").Length);
        if (spawned > 0)
            Assert.Equal(60, Clones("Section5")[0].transform.position.z);
    }
}
