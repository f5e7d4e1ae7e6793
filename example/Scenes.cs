/*
 * Builds the menu and game scenes by hand, in the way Unity would load them. Each builder clears
 * the button table and creates its objects hidden, recording them in made. It then adds components
 * and sets their serialized fields by name through reflection. Last, Open activates every made
 * object except the ones meant to stay hidden. Because objects start inactive, scripts get Awake
 * and OnEnable only in Open, when all their references are already in place. The shared mixer
 * keeps its levels across scene loads, and the buttons table gives Program's click command the
 * action for each clickable object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Audio;
using UnityEngine.UI;

// The two scenes of Build Settings, built as Unity loads them: every object waits inactive, its
// fields set, until the whole scene is made.
public static class Scenes
{
    /// <summary>
    /// Created once and never replaced, so volume levels set through it survive scene loads.
    /// </summary>
    public static AudioMixer mixer = new AudioMixer();
    /// <summary>
    /// Emptied by each builder, because the previous scene's objects are destroyed before the next
    /// scene is built.
    /// </summary>
    public static Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();
    /// <summary>
    /// Objects made since the last Open; every builder must end with Open, which activates them and
    /// then empties this list.
    /// </summary>
    static List<GameObject> made = new List<GameObject>();

    public static void Menu()
    {
        buttons.Clear();
        // Open activates objects in the order they were made, so this VolumeSaver wakes before the
        // sliders' VolumeChangers that hold a reference to it.
        VolumeSaver saver = Add<VolumeSaver>(Make("VolumeSaver"), "audioMixer", mixer);
        foreach (string group in new[] { "Music", "Sound" })
        {
            GameObject slider = Make(group);
            Add<Slider>(slider);
            Add<VolumeChanger>(slider, "masterMixer", mixer, "groupName", group, "volumeSaver", saver);
        }
        GameObject loading = Make("Loading");
        Add<Slider>(loading);
        Add<LoadingSlider>(loading);
        Add<SceneSwitchButt>(loading, "save", false);
        // Open leaves Loading hidden; clicking Play activates it, so its scripts get Awake and
        // OnEnable at that moment and Start on the next frame.
        Button(Make("Play"), () => loading.SetActive(true));
        QuitButt quit = Add<QuitButt>(Make("Quit"), "save", false);
        Button(quit.gameObject, quit.quit);
        Open(loading);
    }

    public static void Game()
    {
        buttons.Clear();
        Add<GameData>(Make("GameData"));
        Add<VolumeSaver>(Make("VolumeSaver"), "audioMixer", mixer);
        GameObject target = Make("LookTarget");
        // The camera sits 20 units up over the origin; with orthographicSize 10 and 200 pixels of
        // height, ScreenPointToRay gives 2 * 10 / 200 = 0.1 units per pixel.
        GameObject view = Make("Camera", null, 0, 20, 0);
        Camera cam = Add<Camera>(view, "orthographicSize", 10f, "pixelWidth", 200, "pixelHeight", 200);
        Add<MouseCast>(view, "lookTarget", target, "cam", cam);
        PauseButton pause = Add<PauseButton>(view);

        GameObject player = Make("Player");
        player.tag = "Damagable";
        Animator animator = Add<Animator>(Make("Model", player));
        GameObject firePoint = Make("FirePoint", player, 0, 0, 1);
        Add<Rigidbody>(player, "drag", 5f);
        Add<SphereCollider>(player);

        // Open hides only this parent and activates its children, so the templates below are
        // inactive in the hierarchy and play no part. A copy made by Instantiate has no parent and
        // keeps the child's own active flag, so it wakes at once.
        GameObject prefabs = Make("Prefabs");
        GameObject bullet = Make("Bullet", prefabs);
        Add<Rigidbody>(bullet);
        Add<SphereCollider>(bullet, "radius", 0.1f);
        Add<DamageDealler>(bullet, "damage", 1f, "isBullet", true);
        PlayerController controller = Add<PlayerController>(player, "speeed", 25f, "modelAnimator", animator,
            "lookTarget", target.transform, "bullet", Add<Bullet>(bullet, "fireSpeed", 15f), "firePoint", firePoint.transform);
        Add<PlayerInput>(player);
        Health health = Add<Health>(player, "health", 3f);
        Add<DeathController>(player);

        GameObject enemy = Make("Enemy", prefabs);
        enemy.tag = "Damagable";
        Add<MeshRenderer>(Make("Model", enemy));
        Add<SphereCollider>(enemy);
        Add<NavMeshAgent>(enemy, "speed", 2f);
        Add<EnemyNavMesh>(enemy, "spawnRadius", 5f, "min", new Vector2(-9, -9), "max", new Vector2(9, 9));
        Add<EnemyController>(enemy);
        Add<Health>(enemy, "health", 2f);
        Add<DeathController>(enemy);
        Add<EnemyDie>(enemy, "reward", 10);
        Add<DamageDealler>(enemy, "damage", 1f, "isBullet", false);
        Add<ParticleSystem>(enemy);
        Add<AudioSource>(enemy);
        GameObject ammo = Make("Ammo", prefabs);
        Add<AmmoAdder>(ammo);
        Add<SphereCollider>(ammo);
        GameObject medkit = Make("Medkit", prefabs);
        Add<HealthAdder>(medkit);
        Add<SphereCollider>(medkit);

        GameObject enemies = Make("Enemies");
        Add<WaveMaker>(enemies, "waveSize", 2, "scoreBlock", 0, "waveOffset", 1);
        Spawnables pool = new Spawnables { count = 8, prefab = enemy, parent = enemies };
        Add<Spawner>(Make("Spawner"), "spawnables", new List<Spawnables> { pool }, "spawnablesOnScene", new List<GameObject>());
        // Makes AmmoSpawner at (-3, 0, -3) and MedkitSpawner at (3, 0, -3), each given its hidden
        // template as item.
        foreach ((GameObject item, float x) in new[] { (ammo, -3f), (medkit, 3f) })
        {
            GameObject spawner = Make(item.name + "Spawner", null, x, 0, -3);
            Add<ItemSpawner>(spawner, "item", item, "secondsToRespawn", 5f);
            Add<AudioSource>(spawner);
            Add<ParticleSystem>(spawner);
        }

        GameObject ui = Make("MainUI");
        GameObject score = Make("Score", ui);
        Add<Text>(score);
        Add<ScoreText>(score, "newText", "Score: ");
        GameObject ammoText = Make("AmmoText", ui);
        Add<Text>(ammoText);
        Add<AmmoText>(ammoText, "newText", "Ammo: ", "playerController", controller);
        GameObject bar = Make("HealthBar", ui);
        Add<Slider>(bar);
        Add<HealthBar>(bar, "hlth", health);
        Button(Make("Pause", ui), pause.Pause);
        Button(Make("Resume", ui), pause.Unpause);

        GameObject lose = Make("LoseScreen");
        GameObject results = Make("Results", lose);
        Add<Text>(results);
        ResultsText resultsText = Add<ResultsText>(results, "newText", "your score: ");
        // Restart loads build index 1, this scene again, and Menu loads index 0; each lambda
        // captures its own iteration's scene variable, so the two buttons keep different indexes.
        foreach ((string name, int scene) in new[] { ("Restart", 1), ("Menu", 0) })
        {
            SceneSwitchButt switcher = Add<SceneSwitchButt>(Make(name, lose), "save", true);
            Button(switcher.gameObject, () => switcher.SwitchSceneTo(scene));
        }
        QuitButt quit = Add<QuitButt>(Make("Quit", lose), "save", true);
        Button(quit.gameObject, quit.quit);
        Add<AudioSource>(player);
        Add<PlayerDie>(player, "loseScreen", lose, "mainUi", ui, "pauseButton", pause, "resultsText", resultsText);
        // The lose screen and the templates stay hidden; everything else in this scene becomes
        // active.
        Open(lose, prefabs);
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject();
        // Hidden at once, so the AddComponent calls that follow do not wake scripts before their
        // fields are set.
        go.SetActive(false);
        go.name = name;
        go.transform.parent = parent?.transform;
        // The parent is set first, so x, y, z are an offset from its world position; FirePoint,
        // for example, lands one unit ahead of the player at (0, 0, 1).
        go.transform.position = (parent == null ? new Vector3() : parent.transform.position) + new Vector3(x, y, z);
        made.Add(go);
        return go;
    }

    // Sets serialized fields by name, as Unity's loader does, before the object wakes.
    public static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        T component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Arguments come as name, value pairs, and each name must match a field of T. Private
            // fields are found only when T itself declares them, not when a base class does, and
            // each value must be assignable to its field's type.
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        }
        return component;
    }

    static void Button(GameObject go, Action onClick)
    {
        // Registering the same object again replaces its earlier action.
        buttons[go] = onClick;
    }

    static void Open(params GameObject[] hidden)
    {
        foreach (GameObject go in made.ToArray())
        {
            // A listed object stays inactive, yet its children are set active, so activating it
            // later wakes its whole tree in one SetActive call.
            go.SetActive(Array.IndexOf(hidden, go) < 0);
        }
        // Emptied so the next scene's Open touches only that scene's objects.
        made.Clear();
    }
}
