// The example plays the host's part: what Unity does for these scripts. It builds level test2's
// scene in code, with blank placeholders for art and sound, feeds it a scripted input timeline
// and runs it frame by frame, printing what happens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Drives the scripts through two runs of level test2 using only its own frame loop. Main shows one
/// splash frame and clears it, then lets Build wire a fresh scene and hands Play a frame count and
/// a timeline. Build must come before Play, because Play and Frame read the statics it fills:
/// player, mesh, corner, cane, farHall, coinStore and movers. Each frame, Play resets Input, lets
/// the timeline set that frame's touches, clicks, keys and axes, calls Frame, and then reports
/// through Watch only the values that changed. Frame imitates the engine's message order over the
/// active objects, using the static sets so each behaviour gets Awake and Start once, and using the
/// waiting list to resume coroutines.
/// </summary>
static class Program
{
    /// <summary>
    /// Membership decides who has had Awake and Start. Add returns true only the first time, so
    /// each behaviour instance gets each message once. Neither set is ever emptied, but the objects
    /// Build makes for a new run are new instances.
    /// </summary>
    static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
    /// <summary>
    /// Parked coroutines with the Time.time at which Frame resumes them; Clear does not touch this
    /// list.
    /// </summary>
    static readonly List<(IEnumerator routine, float wake)> waiting = new List<(IEnumerator, float)>();
    /// <summary>
    /// Collider pairs that have already entered. A pair fires OnTriggerEnter once and is never
    /// removed, so there is no exit and no second entry.
    /// </summary>
    static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
    /// <summary>
    /// Objects whose disappearance Frame reports; clones join it when first seen.
    /// </summary>
    static readonly List<GameObject> named = new List<GameObject>();
    /// <summary>
    /// Last value reported per Watch label.
    /// </summary>
    static readonly Dictionary<string, object> shown = new Dictionary<string, object>();
    /// <summary>
    /// Colliders that Frame tests against every other collider for trigger entry: the player, then
    /// the cane once Build appends it.
    /// </summary>
    static Collider[] movers;
    static GameObject player, mesh, corner, cane, flyCamera, coinStore, spawnPoint, farHall;
    /// <summary>
    /// The current frame of Play, shared by the timeline and every printed line.
    /// </summary>
    static int frame;

    static void Main()
    {
        UnityEngine.Random.InitState(1);   // the same rolls each start
        Screen.width = 800;
        Screen.height = 600;
        // The splash scene gets exactly one Frame, so its scripts see Awake, Main, Start, Update
        // and OnGUI once before Clear removes them.
        Make("Splash").AddComponent<LoadLevel>();
        Make("Instructions").AddComponent<Instructions>();
        Frame();
        Clear();

        // Loading only records the level name, so the scene must be built here by hand.
        Application.LoadLevel("test2");
        running run = Build();
        // At time scale 1 a frame lasts 1/60 s, so 1900 frames are about 31.7 s of game time.
        Play(1900, run, frame =>
        {
            // This camera sits at (0, 0, -10) and maps one pixel to one unit, so a ray through
            // screen point (2, 0) runs along z at x 2, y 0. There the nearest collider is the
            // bully at z 40.
            if (frame == 100) Touch(2, 0);          // the bully at x 2
            if (frame == 110) Touch(-2, 0);         // the door
            if (frame == 120) Touch(2, 2);          // the locker
            // Began on frame 130, then Stationary on 131 and 132: one finger held down.
            if (frame >= 130 && frame < 133)        // the bell, a finger held for three frames
                Touch(-2, 2, frame == 130 ? TouchPhase.Began : TouchPhase.Stationary);
            if (frame == 140) Click(-2, 2);         // the bell again, by mouse: the turn animation
            if (frame == 150) Click(300, 200);      // pause
            if (frame == 170) Click(300, 150);      // resume
            // Added after Play's reset, so the key reads as released for this frame only.
            if (frame == 216) Input.keysUp.Add("q"); // at the corner
            // Axes are cleared at the top of every frame, so they are set again on each of the ten
            // frames.
            if (frame >= 300 && frame < 310)
            {
                Input.axes["Mouse X"] = 2;
                Input.axes["Vertical"] = 1;
            }
            // Goes to the mesh and its children, the slingshots included. It starts at frame 30,
            // not frame 0.
            if (frame % 30 == 0) mesh.BroadcastMessage("playAudio");
            // Activating the store with its children makes the Back collider hittable for the
            // click at 1895.
            if (frame == 1890) coinStore.SetActiveRecursively(true); // the run is over: the coin store opens
            if (frame == 1895) Click(400, 150);     // back
            if (frame == 1897) Click(400, 200);     // continue
        });

        // Without this the second Build would sit next to the first run's objects, and the new
        // run's first values would be compared with the old ones.
        Clear();
        Console.WriteLine("The level reloads: a new run");
        run = Build();
        Play(30, run, frame =>
        {
            if (frame == 28) Click(300, 200);       // pause
            if (frame == 30) Click(300, 120);       // exit
        });
    }

    static void Play(int frames, running run, Action<int> timeline)
    {
        for (frame = 1; frame <= frames; frame++)
        {
            // Everything a timeline entry sets lasts one frame unless the entry repeats it.
            Input.mousePosition = Vector3.zero;
            Input.touches = new Touch[0];
            Input.mouseButtonsDown.Clear();
            Input.keysUp.Clear();
            Input.axes.Clear();
            // The timeline runs before Frame so that Update in this frame sees the input.
            timeline(frame);
            Frame();
            // The first call per label only stores the value; after that, only changes print.
            Watch("halls", run.halls);
            Watch("palline", run.palline);
            Watch("coin", run.coin);
            Watch("libro", run.libro);
            Watch("bullies run into", player.GetComponent<Player>().bullyHit);
            Watch("time scale", Time.timeScale);
            Watch("corner turned left", corner.animation.IsPlaying("corridorLeftRotateLeft"));
            Watch("player turns left", mesh.animation.IsPlaying("rotateLeft"));
            Watch("far hall at z", farHall.transform.position.z);
            Watch("footstep heard", mesh.GetComponent<AudioSource>().isPlaying);
        }
        // Only labels on active objects are listed, since FindObjectsOfType skips inactive ones.
        foreach (tk2dTextMesh label in Object.FindObjectsOfType<tk2dTextMesh>())
            Console.WriteLine(label.gameObject.name + ": " + label.text);
        Console.WriteLine("points " + run.points + ", halls " + run.halls + ", palline " + run.palline + ", coin " + run.coin);
        fiondaSwitch slingshots = mesh.GetComponent<fiondaSwitch>();
        Console.WriteLine("slingshot shown: " + string.Join(", ", new[] { slingshots.fionda1, slingshots.fionda2, slingshots.fionda3, slingshots.fionda4 }.Where(s => s.active).Select(s => s.name)));
        Console.WriteLine("fly camera at " + flyCamera.transform.position + "; the cane passed the slingshot target " + Object.FindObjectsOfType<fionda>()[0].punti + " time(s)");
    }

    static void Touch(float x, float y, TouchPhase phase = TouchPhase.Began)
    {
        // Replaces every touch with a single finger.
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
    }

    static void Click(float x, float y)
    {
        // Button 0 counts as down for this frame only; Play clears it again.
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseButtonsDown.Add(0);
    }

    static void Watch(string what, object value)
    {
        // Values arrive boxed, and Equals compares boxed floats, ints and bools by value. A halls
        // count that moves from 0 to 3 prints "[n] halls: 0 -> 3".
        if (shown.TryGetValue(what, out object before) && !before.Equals(value))
            Console.WriteLine("[" + frame + "] " + what + ": " + before + " -> " + value);
        shown[what] = value;
    }

    static void Clear()
    {
        // Only active objects are found, so inactive ones such as the prefabs and the hidden menus
        // stay in the scene list. Destroy also takes each object's children.
        foreach (Transform transform in Object.FindObjectsOfType<Transform>())
            Object.Destroy(transform.gameObject);
        shown.Clear();
    }

    // One frame of the engine: Awake and Main, Start, Update, LateUpdate, coroutines, triggers, OnGUI.
    static void Frame()
    {
        // With time scale 1, deltaTime is 1/60 and the player advances 15/60 = 0.25 along z per
        // frame. At scale 0 nothing moves and Time.time stops, so waiting coroutines stay parked.
        Time.deltaTime = Time.timeScale / 60f;
        // There is no physics, so the host itself pushes the player forward and the cane sideways.
        if (player)
            player.transform.position = player.transform.position + new Vector3(0, 0, 15 * Time.deltaTime);
        if (cane)
            cane.transform.position = cane.transform.position + new Vector3(3 * Time.deltaTime, 0, 0);
        // A single snapshot serves Awake through LateUpdate. Behaviours added or activated during
        // these calls wait until the next frame.
        MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
        foreach (MonoBehaviour behaviour in live.Where(awoken.Add))
        {
            Call(behaviour, "Awake");
            // A Main that returns an IEnumerator is stepped to its first yield right away.
            if (Call(behaviour, "Main") is IEnumerator routine)
                Step(routine);
        }
        // The checks skip behaviours destroyed or deactivated during Awake.
        foreach (MonoBehaviour behaviour in live.Where(b => b && b.gameObject.active && started.Add(b)))
            Call(behaviour, "Start");
        // Every Update runs before any LateUpdate. An object deactivated by an earlier Update is
        // skipped for the rest of the frame.
        foreach (string message in new[] { "Update", "LateUpdate" })
            foreach (MonoBehaviour behaviour in live.Where(b => b && b.gameObject.active))
                Call(behaviour, message);
        // Due routines are copied first because Step adds to waiting while the loop runs. A
        // routine re-parked with wake equal to now resumes next frame, not in this pass.
        foreach (var (routine, wake) in waiting.Where(w => w.wake <= Time.time).ToList())
        {
            waiting.Remove((routine, wake));
            Step(routine);
        }
        // movers is null during the splash frame, before any Build.
        foreach (Collider mover in movers ?? new Collider[0])
            foreach (Collider other in Object.FindObjectsOfType<Collider>())
            {
                Vector3 a = mover.transform.position, b = other.transform.position;
                // An offset under 1 on every axis means the two unit boxes overlap. The cane
                // starts at x 5, and the target sits at x 10 with the same y and z. Moving 0.05
                // per frame, the cane gets within 1 once x passes 9, around frame 81.
                if (other != mover && mover && Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1 && Math.Abs(a.z - b.z) < 1 && touching.Add((mover, other)))
                {
                    Console.WriteLine("[" + frame + "] " + mover.gameObject.name + " enters " + other.gameObject.name);
                    // Both sides receive the message, each with the other's collider.
                    Send(mover.gameObject, "OnTriggerEnter", other);
                    Send(other.gameObject, "OnTriggerEnter", mover);
                }
            }
        // OnGUI uses a fresh search, so objects activated earlier in this frame draw now.
        foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            Call(behaviour, "OnGUI");
        // A destroyed object tests false, so it is reported once and then dropped from named.
        foreach (GameObject gone in named.Where(o => !o).ToList())
        {
            Console.WriteLine("[" + frame + "] destroyed " + gone.name);
            named.Remove(gone);
        }
        // Instantiate names copies with the "(Clone)" suffix; adding each to named reports it only
        // once.
        foreach (Transform clone in Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name.EndsWith("(Clone)") && !named.Contains(t.gameObject)))
        {
            Console.WriteLine("[" + frame + "] spawned " + clone.gameObject.name + " at " + clone.position);
            named.Add(clone.gameObject);
        }
        // Time advances last, so code in frame n sees the sum of earlier deltas. At scale 1, frame
        // 61 reads 1.0.
        Time.time += Time.deltaTime;
    }

    static void Step(IEnumerator routine)
    {
        // A finished routine is dropped. A WaitForSeconds of 2 at time 1.0 wakes at 3.0, about 120
        // frames later at scale 1. Any other yield wakes at the next frame.
        if (routine.MoveNext())
            waiting.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
    }

    static object Call(MonoBehaviour behaviour, string message, object argument = null)
    {
        // Only public methods are found here, so a message with no public handler is silently
        // skipped.
        MethodInfo method = behaviour.GetType().GetMethod(message);
        // The argument goes only to methods that take a parameter, such as OnTriggerEnter.
        object[] arguments = method == null || method.GetParameters().Length == 0 ? null : new[] { argument };
        // A script's exception surfaces as itself and ends the run. The result is null when the
        // method is missing or returns nothing.
        return method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }

    static void Send(GameObject target, string message, Collider other)
    {
        // Reaches the behaviours on the target object only, not its children.
        foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.gameObject == target))
            Call(behaviour, message, other);
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null, bool collider = false)
    {
        // Position is in world units. A collider makes the object a unit box for ray hits and
        // trigger tests.
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, z);
        if (parent)
            made.transform.parent = parent.transform;
        if (collider)
            made.AddComponent<Collider>();
        // Being in named means the object's destruction is reported.
        named.Add(made);
        return made;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    // A blank stand-in for a prefab: not in play, only copied.
    static GameObject Prefab(string name)
    {
        GameObject prefab = Make(name);
        // Inactive, so its scripts never run and neither rays nor searches see it. Copies get only
        // its name and tag.
        prefab.active = false;
        named.Remove(prefab);
        return prefab;
    }

    static running Build()
    {
        // Forgets the objects Clear just destroyed, so the new run does not report them as
        // destroyed.
        named.Clear();
        GameObject[] sections = Enumerable.Range(1, 7).Select(i => Prefab("Section" + i)).ToArray();
        GameObject[] enemies = Enumerable.Range(1, 5).Select(i => Prefab("Enemy" + i)).ToArray();
        spawnPoint = Make("SpawnPoint", 0, 0, 150);
        GameObject enemyPoint = Make("EnemyPoint", 0, 0, 120);
        Make("GameInput");
        Camera camera = Make("Main Camera", 0, 0, -10).AddComponent<Camera>();
        flyCamera = Make("Fly Camera", 0, 5, -10);
        flyCamera.AddComponent<Fly>();

        player = Make("Player", tag: "Player", collider: true);
        player.AddComponent<AudioSource>();
        running run = player.AddComponent<running>();
        Player body = player.AddComponent<Player>();
        shooter sling = player.AddComponent<shooter>();
        // Resets the movers to the player alone; the cane is appended at the end.
        movers = new[] { player.GetComponent<Collider>() };
        mesh = Make("Player mesh", parent: player);
        mesh.AddComponent<Animation>();
        mesh.AddComponent<AudioSource>();
        mesh.AddComponent<playFoot>();
        GameObject reflected = Make("Reflected mesh", parent: player);
        reflected.AddComponent<Animation>();
        GameObject[] slingshots = Enumerable.Range(1, 4).Select(i => Make("Slingshot" + i, parent: mesh)).ToArray();
        slingshots[1].active = slingshots[2].active = slingshots[3].active = false;   // the first is shown
        fiondaSwitch slingshotSwitch = mesh.AddComponent<fiondaSwitch>();
        (slingshotSwitch.fionda1, slingshotSwitch.fionda2, slingshotSwitch.fionda3, slingshotSwitch.fionda4) = (slingshots[0], slingshots[1], slingshots[2], slingshots[3]);

        GameObject spawner = Make("Spawner");
        SpawnEnemy spawnEnemy = spawner.AddComponent<SpawnEnemy>();
        spawnEnemy.spawnPoint = enemyPoint;
        (spawnEnemy.NewPlatform1, spawnEnemy.NewPlatform2, spawnEnemy.NewPlatform3, spawnEnemy.NewPlatform4, spawnEnemy.NewPlatform5) = (enemies[0], enemies[1], enemies[2], enemies[3], enemies[4]);

        GameObject pauseMenu = Make("Pause menu");
        Make("Resume", 300, 150, 0, "resume", pauseMenu, true);
        Make("Exit", 300, 120, 0, "exit", pauseMenu, true);
        // Hidden with its buttons, so clicks pass through until a script shows the menu.
        pauseMenu.SetActiveRecursively(false);
        GameObject gameOver = Make("Game over menu");
        Make("Continue", 400, 200, 0, "continue", gameOver, true);
        gameOver.SetActiveRecursively(false);
        coinStore = Make("Coin store");
        Make("Back", 400, 150, 0, "back", coinStore, true);
        coinStore.SetActiveRecursively(false);

        // The same camera turns clicks into rays for both scripts.
        run.mainCamera = sling.mainCamera = camera;
        run.spawner = spawner;
        run.pausaBut = Make("Pause button", 300, 200, 0, "pausa", collider: true);
        run.pausaMenu = pauseMenu;
        run.gameoverMenu = gameOver;
        run.coinstoreMenu = coinStore;
        run.coinsTransform = Make("Coins counter", 0, 300).transform;
        run.animation2PlayerMesh = mesh;
        run.reflected2PlayerMesh = reflected;
        run.posizioneSpawn = 50;
        run.audioBottoni = Clip("button");
        sling.running = body.runningScript = run;
        body.audioBully = Clip("bully");
        (run.audioFionda1, run.audioFionda2, run.audioFionda3, run.audioFionda4) = (Clip("sling1"), Clip("sling2"), Clip("sling3"), Clip("sling4"));
        (sling.audioFionda1, sling.audioFionda2, sling.audioFionda3, sling.audioFionda4) = (run.audioFionda1, run.audioFionda2, run.audioFionda3, run.audioFionda4);
        (body.selettore1, body.selettore2, body.selettore3, body.selettore4, body.selettore5, body.selettore6, body.selettore7) = (0.15f, 0.3f, 0.45f, 0.6f, 0.75f, 0.9f, 1);
        (body.NewPlatform1, body.NewPlatform2, body.NewPlatform3, body.NewPlatform4, body.NewPlatform5, body.NewPlatform6, body.NewPlatform7) = (sections[0], sections[1], sections[2], sections[3], sections[4], sections[5], sections[6]);

        string[] labels = { "Points", "Halls", "Ammo", "Collected", "Coins", "Rank", "Saved coins" };
        for (int i = 0; i < labels.Length; i++)
        {
            // The labels stack downward 20 units apart: y 250, 230 and so on down to 130.
            GameObject label = Make(labels[i] + " label", -300, 250 - 20 * i);
            tk2dTextMesh text = label.AddComponent<tk2dTextMesh>();
            switch (i)
            {
                case 0: label.AddComponent<guiScore>().textMesh = text; break;
                case 1: label.AddComponent<guiHall>().textMesh = text; break;
                case 2: label.AddComponent<guiAmmo>().textMesh = text; break;
                case 3: label.AddComponent<guicollect>().textMesh = text; break;
                case 4: label.AddComponent<guiCoin>().textMesh = text; break;
                case 5: label.AddComponent<guiRank>().textMesh = text; break;
                default: label.AddComponent<guiCoinMain>().textMesh = text; break;
            }
        }

        // The hall ahead, along +z.
        Pickup("Ammo pickup", 10, "palline");
        // The coin also gets a model child and a Float script.
        GameObject coin = Pickup("Coin pickup", 15, "coin");
        coin.GetComponent<bonusObjectGrab>().Coin = Make("Coin model", 0, 0, 15, parent: coin);
        coin.AddComponent<Float>();
        Pickup("Book pickup", 20, "libro");
        Make("Section trigger", 0, 0, 25, "spawner", collider: true);
        Bully("Bully in the way", 0, 30);
        Bully("Bully", 2, 40);
        Target<doorHit>("Door", -2, 0, 60, "porta").NewPlatform1 = sections[0];
        Target<ArmadiettoHit>("Locker", 2, 2, 80, "armadietto").NewPlatform1 = sections[0];
        Target<bellHit>("Bell", -2, 2, 100, "bell").NewPlatform1 = sections[0];
        // Twelve hall ends sit 35 apart, at z 35, 70, … up to 420.
        for (int hall = 1; hall <= 12; hall++)
            Make("Hall end " + hall, 0, 0, 35 * hall).AddComponent<hallCounter>();
        // Shares the seven sections, but only the first five.
        spawnPart part = Make("Section spawner", 0, 0, 45).AddComponent<spawnPart>();
        part.spawnPoint = spawnPoint;
        (part.NewPlatform1, part.NewPlatform2, part.NewPlatform3, part.NewPlatform4, part.NewPlatform5) = (sections[0], sections[1], sections[2], sections[3], sections[4]);
        corner = Make("Corner", 0, 0, 50);
        corner.AddComponent<Animation>();
        canRotate turn = corner.AddComponent<canRotate>();
        turn.corridorLeft = true;
        turn.collisionA = Make("Corner wall A", 3, 0, 50);
        turn.collisionB = Make("Corner wall B", 3, 0, 52);
        GameObject behind = Make("Hall behind", 0, 0, -40);
        Make("Hall end trigger", 0, 0, 70, collider: true).AddComponent<DestroyHall>().Hall = behind;
        resetHit reset = Make("Reset trigger", 0, 0, 90, "resetta", collider: true).AddComponent<resetHit>();
        // The far hall starts at z 200; Play prints any change to its z.
        reset.NewPlatform1 = farHall = Make("Hall far ahead", 0, -3, 200);
        Make("Passed hall", 0, 0, -80).AddComponent<DestroyPassed>();
        Make("Passed corner", 0, 0, -60).AddComponent<DestroyPassed1>();
        Make("Slingshot target", 10, -10, 0, collider: true).AddComponent<fionda>();
        // The cane's only motion is Frame's 0.05 per frame along +x, toward the slingshot target
        // at x 10.
        cane = Make("cane", 5, -10, 0, collider: true);
        movers = movers.Append(cane.GetComponent<Collider>()).ToArray();
        return run;
    }

    static GameObject Pickup(string name, float z, string tag)
    {
        // Scripts pick these up by their tag: palline, coin or libro.
        GameObject pickup = Make(name, 0, 0, z, tag, collider: true);
        pickup.AddComponent<AudioSource>();
        pickup.AddComponent<bonusObjectGrab>();
        return pickup;
    }

    static void Bully(string name, float x, float z)
    {
        GameObject bully = Make(name, x, 0, z, "bully", collider: true);
        // The broken state is a child at the same spot, so destroying the bully takes it too.
        GameObject down = Make(name + " down", x, 0, z, parent: bully);
        down.AddComponent<DeactiveAwake>();
        bully.AddComponent<bullyHit>().secondState = down;
    }

    /// <summary>
    /// Door, locker and bell are handled through dynamic, since their fields share names but no
    /// shown common type. The fields resolve at run time, and a missing one throws there.
    /// </summary>
    static dynamic Target<T>(string name, float x, float y, float z, string tag) where T : MonoBehaviour, new()
    {
        GameObject target = Make(name, x, y, z, tag, collider: true);
        target.AddComponent<AudioSource>();
        dynamic script = target.AddComponent<T>();
        script.spawnPoint = spawnPoint;
        script.secondState = Make(name + " broken", x, y, z, parent: target);
        script.secondState.AddComponent<DeactiveAwake>();
        return script;
    }
}
