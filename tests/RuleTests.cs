/*
 * Unity play-mode tests of game rules that drive a live scene through JobTests command scripts,
 * then assert on scene objects. Each test calls Play first, which runs JobTests.Play(1, ...) and
 * then switches off the "Enemies" object.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
    static void Play(params string[] commands)
    {
        JobTests.Play(1, commands);
        // Deactivating this object also deactivates its children, so enemies take no part in any
        // check.
        GameObject.Find("Enemies").SetActive(false);
    }

    [Fact]
    public void HealthIgnoresHitsWhileInvincibleDropsOverhealingAndResetsOnALethalHit()
    {
        Play("wait 1");
        Health health = GameObject.Find("Player").GetComponent<Health>();
        health.TakeDamage(0.5f);
        health.TakeDamage(1);
        // Of the two hits, only the 0.5 counts: the 1 lands during invincibility, leaving 2.5.
        Assert.Equal(2.5f, health.GetHealth());
        health.AddHealth(1);
        // Healing by 1 would pass 3, so the heal is dropped.
        Assert.Equal(2.5f, health.GetHealth());
        JobTests.Run("wait 71");
        // After the long wait, this hit counts and empties health, so health resets to 3 and the
        // lose screen appears.
        health.TakeDamage(2.5f);
        Assert.Equal(3, health.GetHealth());
        Assert.NotNull(GameObject.Find("LoseScreen"));
    }

    [Fact]
    public void WaveMakerStartsNothingBeforeItsScoreBlock()
    {
        Play("wait 1");
        GameObject pool = new GameObject();
        pool.SetActive(false);
        WaveMaker waves = Scenes.Add<WaveMaker>(pool, "waveSize", 2, "scoreBlock", 30);
        for (int i = 0; i < 2; i++)
        {
            new GameObject().transform.parent = pool.transform;
            // Pool children start inactive, so an active child marks a spawn.
            pool.transform.GetChild(i).gameObject.SetActive(false);
        }
        pool.SetActive(true);
        waves.NewWave();
        JobTests.Run("wait 2");
        // Score is still below scoreBlock 30, so nothing spawns yet.
        Assert.False(pool.transform.GetChild(0).gameObject.activeSelf);
        GameData.score = 30;
        JobTests.Run("wait 1");
        Assert.True(pool.transform.GetChild(0).gameObject.activeSelf && pool.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void ASecondGameDataRemovesItselfAndTheNextSceneTakesOver()
    {
        Play("wait 1");
        GameData first = GameData.instance;
        GameData second = new GameObject().AddComponent<GameData>();
        JobTests.Run("wait 1");
        // Unity's == reports a destroyed component as null.
        Assert.True(second == null && GameData.instance == first);
        Program.Load(1);
        Assert.True(GameData.instance != null && GameData.instance != first);
    }

    [Fact]
    public void BulletsFlyThroughWhatIsNotDamagable()
    {
        Play("wait 1");
        GameObject wall = new GameObject();
        wall.AddComponent<SphereCollider>();
        wall.transform.position = new Vector3(0, 0, 3);
        JobTests.Run("aim 100 150", "wait 1", "fire", "wait 20");
        // The wall at z 3 has only a collider, so passing z 5 means the bullet went through it.
        Assert.True(GameObject.Find("Bullet(Clone)").transform.position.z > 5);
    }
}
