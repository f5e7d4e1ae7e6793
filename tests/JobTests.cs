/*
 * Drives the game through Program.Load and text commands ("move", "aim", "fire", "wait", "click",
 * "slide") handed to Program.Command, then checks scene objects, input, time scale, PlayerPrefs
 * and the PlayerPrefs.txt file. Each test begins with Play, which resets input and the quit flag
 * before loading a scene; the helpers Until, Get and Enemies read the live scene afterwards. Tests
 * share static state (GameData.score, PlayerPrefs, Time.timeScale, the save file), so the assembly
 * attribute turns off parallel runs to keep one test from seeing another's changes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Clears axes, parks the mouse at (100, 100) and lowers Application.quitting before loading,
    /// so input or a quit left by an earlier test cannot carry over. Aim positions in the tests are
    /// measured against this (100, 100) point.
    /// </summary>
    internal static void Play(int scene, params string[] commands)
    {
        Input.axes.Clear();
        Input.mousePosition = new Vector3(100, 100, 0);
        Application.quitting = false;
        Program.Load(scene);
        Run(commands);
    }

    internal static void Run(params string[] commands)
    {
        Array.ForEach(commands, Program.Command);
    }

    /// <summary>
    /// Steps Engine.Frame until the condition holds or 200 frames pass. It never fails on its own;
    /// a timeout shows up in the assertion that follows.
    /// </summary>
    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
        {
            Engine.Frame();
        }
    }

    static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Lists only active children of the "Enemies" pool, in child order, so Length is the size of
    /// the live wave rather than of the pool.
    /// </summary>
    static GameObject[] Enemies()
    {
        Transform pool = GameObject.Find("Enemies").transform;
        return Enumerable.Range(0, pool.childCount).Select(i => pool.GetChild(i).gameObject).Where(e => e.activeSelf).ToArray();
    }

    [Fact]
    public void MovePushesThePlayerThatSlowsWhenLetGo()
    {
        Play(1, "move 1 0", "wait 20");
        Transform player = GameObject.Find("Player").transform;
        Animator model = player.GetChild(0).GetComponent<Animator>();
        Vector3 pushed = player.GetComponent<Rigidbody>().velocity;
        Assert.True(player.position.x > 0.5f && pushed.x > 3 && Math.Abs(player.position.z) < 0.01f);
        Assert.Equal(1, model.GetFloat("velocity"));
        // A stick offset of 0.05 counts as letting go: the animator's velocity drops to 0 and the
        // body slows to under half its pushed speed.
        Run("move 0.05 -0.05", "wait 30");
        Assert.True(player.GetComponent<Rigidbody>().velocity.x < pushed.x / 2);
        Assert.Equal(0, model.GetFloat("velocity"));
    }

    [Fact]
    public void AimTurnsThePlayerToTheMouse()
    {
        Play(1, "aim 150 100", "wait 2");
        Vector3 target = GameObject.Find("LookTarget").transform.position;
        Vector3 facing = GameObject.Find("Player").transform.forward;
        // Aiming 50 pixels right of the (100, 100) start puts the look target at (5, 0, 0).
        Assert.Equal(new[] { 5f, 0, 0 }, new[] { target.x, target.y, target.z });
        Assert.True(facing.x > 0.99f && facing.y == 0);
    }

    [Fact]
    public void ShootFiresAlongTheFacingUntilAmmoRunsOut()
    {
        Play(1, "wait 1");
        // With the enemies off, the bullet can only expire by itself.
        GameObject.Find("Enemies").SetActive(false);
        PlayerController player = Get<PlayerController>("Player");
        Run("aim 150 100", "wait 1", "fire", "wait 1");
        GameObject bullet = GameObject.Find("Bullet(Clone)");
        Assert.True(bullet.GetComponent<Rigidbody>().velocity.x > 14 && bullet.transform.position.x > 0.9f);
        // Ammo starts at 50 (see the HUD test), so one shot leaves 49.
        Assert.Equal("49", player.AmmoGetter());
        Run("wait 95");
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
        // Drains ammo to 0; firing then spawns no bullet and the count stays at 0 instead of going
        // negative.
        player.AddAmmo(-49);
        Run("wait 10", "fire", "wait 1");
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        Assert.Equal("0", player.AmmoGetter());
    }

    [Fact]
    public void BulletsHurtAndKillEnemies()
    {
        Play(1, "wait 1");
        GameObject enemy = Enemies()[0];
        // Moves the second enemy away so only the first stands in the line of fire at z = 4 when
        // aiming at (100, 150).
        Enemies()[1].transform.position = new Vector3(9, 0, 9);
        enemy.transform.position = new Vector3(0, 0, 4);
        Health health = enemy.GetComponent<Health>();
        Run("aim 100 150", "wait 1", "fire");
        Until(() => health.GetHealth() < 2);
        // Enemies start with 2 health; one hit leaves 1 and hides the mesh.
        Assert.Equal(1, health.GetHealth());
        Assert.False(enemy.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
        Run("fire");
        Until(() => GameData.score > 0);
        // The second hit kills, scoring 10 and starting particles and sound with the collider off.
        Assert.Equal(10, GameData.score);
        Assert.True(enemy.GetComponent<ParticleSystem>().isPlaying && enemy.GetComponent<AudioSource>().isPlaying);
        Assert.False(enemy.GetComponent<Collider>().enabled);
        // The dead enemy stays active for 99 more waits and is pooled on the 100th, with health
        // reset to 2 for reuse.
        Run("wait 99");
        Assert.True(enemy.activeSelf);
        Run("wait 1");
        Assert.False(enemy.activeSelf);
        Assert.Equal(2, health.GetHealth());
    }

    [Fact]
    public void ClearedWavesBringBiggerOnesUpToThePoolSize()
    {
        Play(1);
        Vector3 player = GameObject.Find("Player").transform.position;
        GameObject enemy = Enemies()[0];
        Assert.True(Enemies().Length == 2 && enemy.transform == enemy.transform.parent.GetChild(0));
        // Enemies spawn at least 5 units from the player.
        Assert.True(Vector3.Distance(enemy.transform.position, player) >= 5);
        GameObject.Find("Player").transform.position = new Vector3(0, 0, 8);
        enemy.transform.position = new Vector3(0, 0, 5);
        // With the player at z = 8, the enemy at z = 5 walks toward it.
        Run("wait 10");
        Assert.True(enemy.transform.position.z > 5.3f);
        // Killing a whole wave brings a wave one larger after 103 waits: 3, 4, 5, 6, then 7, where
        // it stays at the pool size.
        foreach (int size in new[] { 3, 4, 5, 6, 7, 7, 7 })
        {
            Array.ForEach(Enemies(), e => e.GetComponent<Health>().TakeDamage(2));
            Run("wait 103");
            Assert.Equal(size, Enemies().Length);
        }
    }

    [Fact]
    public void EnemyTouchesHurtUntilThePlayerLoses()
    {
        Play(1, "wait 1");
        Enemies()[1].SetActive(false);
        Transform enemy = Enemies()[0].transform;
        GameObject player = GameObject.Find("Player");
        Health health = player.GetComponent<Health>();
        // A touch costs 1 health (3 to 2). A second touch one wait later, while invincible, costs
        // nothing; a touch after 72 waits costs one more (to 1).
        foreach ((int left, string rest) in new[] { (2, "wait 1"), (2, "wait 72"), (1, "wait 72") })
        {
            enemy.position = new Vector3(0, 0, 0.5f);
            Run("wait 1");
            Assert.Equal(left, health.GetHealth());
            Assert.True(health.GetInvincibility() && player.GetComponent<AudioSource>().isPlaying);
            // The model is hidden while the player is invincible.
            Assert.False(player.transform.GetChild(0).gameObject.activeSelf);
            enemy.position = new Vector3(-9, 0, -9);
            Run(rest);
        }
        // After the last 72 waits invincibility has ended, so the next touch takes the final point
        // and brings up the lose screen with time stopped.
        Assert.True(player.transform.GetChild(0).gameObject.activeSelf && !health.GetInvincibility());
        enemy.position = new Vector3(0, 0, 0.5f);
        Run("wait 2");
        Assert.Null(GameObject.Find("MainUI"));
        Assert.Equal("your score: 0", Get<Text>("Results").text);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PickupsGiveAmmoAndHealthThenRespawn()
    {
        Play(1, "wait 1");
        GameObject.Find("Enemies").SetActive(false);
        Transform player = GameObject.Find("Player").transform;
        GameObject ammo = GameObject.Find("Ammo(Clone)");
        player.position = ammo.transform.position;
        Run("wait 1");
        Assert.Equal("100", player.GetComponent<PlayerController>().AmmoGetter());
        Assert.False(ammo.activeSelf);
        Assert.True(Get<AudioSource>("AmmoSpawner").isPlaying && Get<ParticleSystem>("AmmoSpawner").isPlaying);
        Health health = player.GetComponent<Health>();
        health.TakeDamage(1);
        player.position = GameObject.Find("Medkit(Clone)").transform.position;
        Run("wait 1");
        Assert.Equal(3, health.GetHealth());
        Run("wait 250");
        Assert.True(ammo.activeSelf && !Get<ParticleSystem>("AmmoSpawner").isPlaying);
    }

    [Fact]
    public void HudShowsScoreAmmoAndHealth()
    {
        Play(1, "wait 1");
        GameObject.Find("Enemies").SetActive(false);
        Assert.Equal(new[] { "Score: 0", "Ammo: 50" }, new[] { Get<Text>("Score").text, Get<Text>("AmmoText").text });
        Assert.Equal(3, Get<Slider>("HealthBar").value);
        GameData.score = 20;
        Get<Health>("Player").TakeDamage(1);
        Run("fire", "wait 1");
        Assert.Equal(new[] { "Score: 20", "Ammo: 49" }, new[] { Get<Text>("Score").text, Get<Text>("AmmoText").text });
        Assert.Equal(2, Get<Slider>("HealthBar").value);
    }

    /// <summary>
    /// Calls Die directly after setting the score, so the lose screen shows exactly that score.
    /// </summary>
    static void Lose(int score)
    {
        Play(1, "wait 2");
        GameData.score = score;
        Get<DeathController>("Player").Die();
        Run("wait 1");
    }

    [Fact]
    public void OnlyABeatenBestIsShownAndSaved()
    {
        // With a saved best of 50, a score of 40 gets no high-score text and leaves 50 stored
        // after Restart; 60 does beat it and is written to the file.
        PlayerPrefs.SetInt("Score", 50);
        Lose(40);
        Assert.Equal("your score: 40", Get<Text>("Results").text);
        Run("click Restart", "wait 1");
        Assert.Equal(50, PlayerPrefs.GetInt("Score"));
        Lose(60);
        Assert.Equal("your score: 60 it's a new high score!!", Get<Text>("Results").text);
        Run("click Restart");
        Assert.Contains("Score=60", File.ReadAllLines("PlayerPrefs.txt"));
    }

    [Fact]
    public void PauseStopsTimeAndAimingUntilResumed()
    {
        Play(1, "wait 1", "click Pause", "aim 150 100", "wait 5");
        Transform enemy = Enemies()[0].transform;
        Vector3 at = enemy.position;
        Run("wait 5");
        // While paused, time is stopped, the enemy stays in place and aiming does not move the
        // look target.
        Assert.True(Time.timeScale == 0 && enemy.position.x == at.x && enemy.position.z == at.z);
        Assert.Equal(0, GameObject.Find("LookTarget").transform.position.x);
        Run("click Resume", "wait 1");
        Assert.Equal(1, Time.timeScale);
        // After Resume, the mouse still at (150, 100) moves the target to x = 5.
        Assert.Equal(5, GameObject.Find("LookTarget").transform.position.x);
        Run("click Pause");
        // Loading a scene while paused brings the time scale back to 1.
        Program.Load(1);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PlayLoadsTheGameAndTheLoseScreenGoesToTheMenu()
    {
        Play(0, "click Play", "wait 99");
        // The loading bar reads 99 after 99 waits; the player appears one wait later.
        Assert.Equal(99, Get<Slider>("Loading").value);
        Assert.Null(GameObject.Find("Player"));
        Run("wait 1");
        Assert.NotNull(GameObject.Find("Player"));
        Lose(0);
        Run("click Menu", "wait 1");
        Assert.NotNull(GameObject.Find("Play"));
    }

    [Fact]
    public void VolumeSlidersStartAtTheSavedLevelAndSaveChanges()
    {
        PlayerPrefs.SetFloat("Music", -20);
        PlayerPrefs.SetFloat("Sound", 0);
        // Deletes the file so the test can show that loading the menu does not write it and moving
        // a slider does.
        File.Delete("PlayerPrefs.txt");
        Play(0, "wait 1");
        Scenes.mixer.GetFloat("Music", out float music);
        Assert.Equal(new[] { -20f, -20 }, new[] { Get<Slider>("Music").value, music });
        Assert.False(File.Exists("PlayerPrefs.txt"));
        Run("slide Sound -5");
        Scenes.mixer.GetFloat("Sound", out float sound);
        Assert.Equal(new[] { -5f, -5 }, new[] { sound, PlayerPrefs.GetFloat("Sound") });
        Assert.True(File.Exists("PlayerPrefs.txt"));
    }

    [Fact]
    public void QuitSavesTheBestOnlyFromTheLoseScreen()
    {
        PlayerPrefs.SetInt("Score", 5);
        Lose(9);
        // Quitting from the menu keeps the old best of 5; quitting from the lose screen saves 9.
        Program.Load(0);
        Run("click Quit");
        Assert.True(Application.quitting);
        Assert.Equal(5, PlayerPrefs.GetInt("Score"));
        Lose(9);
        Run("click Quit");
        Assert.True(Application.quitting);
        Assert.Equal(9, PlayerPrefs.GetInt("Score"));
    }
}
