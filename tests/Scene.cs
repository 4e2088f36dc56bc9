using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in level test2 with a fresh scene, empty PlayerPrefs, unpaused time and no input.
public abstract class Scene
{
    protected Scene()
    {
        foreach (Transform transform in Object.FindObjectsOfType<Transform>())
            Object.Destroy(transform.gameObject);
        PlayerPrefs.DeleteAll();
        Application.LoadLevel("test2");
        Time.timeScale = 1;
        Time.time = Time.deltaTime = 0;
        Input.touches = new Touch[0];
        Input.mouseButtonsDown.Clear();
        Input.keysUp.Clear();
        Input.axes.Clear();
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool collider = false)
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, z);
        if (collider)
            made.AddComponent<Collider>();
        return made;
    }

    // A blank prefab: out of play, only copied.
    protected static GameObject Prefab(string name)
    {
        GameObject prefab = Make(name);
        prefab.active = false;
        return prefab;
    }

    // Sets an Inspector field by name, as a scene does.
    protected static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field).SetValue(script, value);
    }

    protected static GameObject[] Clones(string name)
    {
        return Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => o.name == name + "(Clone)").ToArray();
    }

    // The object named "Player" with its running, as the scripts find it.
    protected static running Runner()
    {
        GameObject player = Make("Player", tag: "Player", collider: true);
        player.AddComponent<AudioSource>();
        return player.AddComponent<running>();
    }

    // running wired as in a level: a camera at z -10 looking along +z, the menus hidden, both meshes.
    protected static running Level()
    {
        running run = Runner();
        run.mainCamera = Make("Camera", z: -10).AddComponent<Camera>();
        run.coinsTransform = Make("Coins").transform;
        run.spawner = Make("Spawner");
        run.pausaBut = Make("Pause", 300, 200, tag: "pausa", collider: true);
        run.pausaMenu = Menu("Resume", "resume", 300, 150);
        Make("Exit", 300, 120, tag: "exit", collider: true).transform.parent = run.pausaMenu.transform;
        run.pausaMenu.SetActiveRecursively(false);
        run.gameoverMenu = Menu("Continue", "continue", 400, 200);
        run.coinstoreMenu = Menu("Back", "back", 400, 150);
        run.animation2PlayerMesh = Make("Mesh");
        run.animation2PlayerMesh.AddComponent<Animation>();
        run.reflected2PlayerMesh = Make("Reflected mesh");
        run.reflected2PlayerMesh.AddComponent<Animation>();
        return run;
    }

    static GameObject Menu(string button, string tag, float x, float y)
    {
        GameObject menu = Make(button + " menu");
        Make(button, x, y, tag: tag, collider: true).transform.parent = menu.transform;
        menu.SetActiveRecursively(false);
        return menu;
    }

    protected static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseButtonsDown.Add(0);
    }

    // The next Random.value, left to be rolled again.
    protected static float Roll(int seed)
    {
        Random.InitState(seed);
        float roll = Random.value;
        Random.InitState(seed);
        return roll;
    }
}
