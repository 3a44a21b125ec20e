/*
 * Tests the game through the same text commands that Game.Play reads, checking console output,
 * object positions and component fields. xUnit makes a new instance for each test, so the
 * constructor rebuilds the scene every time and no objects carry over between tests. Console
 * output is redirected on each call, so every Play result holds only that call's lines.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests() => Game.Build();

    static string Play(string commands)
    {
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        // Semicolons separate commands within one string, so each becomes its own line for
        // Game.Play.
        Game.Play(new StringReader(commands.Replace(';', '\n')));
        return output.ToString();
    }

    static Transform Find(string name) => GameObject.Find(name).transform;

    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.05f);

    /// <summary>
    /// Copies the inactive enemy template. The copy is active because the stub's Instantiate does
    /// not carry over activeSelf.
    /// </summary>
    static Transform Enemy(float x, float y, float z) => GameObject.Instantiate(Scene.objects.Find(g => g.name == "enemy"), new Vector3(x, y, z), default).transform;

    [Fact]
    public void Walking()
    {
        Assert.Contains("sound: steps", Play("look 90 0;wait 1;look 0 0;move 1 1;wait 1"));
        Near(new Vector3(1, 0, -1).normalized, (Find("player").position - new Vector3(0, 1, -5)).normalized);
        Play("move 0 0;wait 2");
        Assert.False(Find("steps").GetComponent<AudioSource>().isPlaying);
        Near(Find("player").position, Find("Main Camera").position);
    }

    [Fact]
    public void Looking()
    {
        Play("look 45 -200;wait 1");
        // A pitch input of -200 is expected to end clamped at 90, looking straight down, with yaw
        // 45. The orientation takes only the yaw.
        Near(new Vector3(90, 45, 0), Find("Main Camera").rotation.eulerAngles);
        Near(new Vector3(0, 45, 0), Find("orientation").rotation.eulerAngles);
    }

    [Fact]
    public void Shells()
    {
        Enemy(0, 1, 8);
        Assert.Contains("sound: player\nsound: death\nsound: popper", Play("wait 0.02;attack;wait 0.8"));
        Assert.Null(GameObject.Find("enemy") ?? GameObject.Find("shell"));
        Assert.Contains("sound: popper", Play("attack;wait 2"));
        Assert.Null(GameObject.Find("shell"));
    }

    [Fact]
    public void Spawning()
    {
        SpawnigEnemis spawner = Find("spawner").GetComponent<SpawnigEnemis>();
        spawner.timesSpawned = 9;
        Play("wait 0.02");
        Assert.InRange(spawner.timer, 0.9f, 4);
        spawner.timer = 0;
        Play("wait 0.02");
        Assert.Contains(spawner.EnemisSpawnPoint, point => point.position == Find("enemy").position);
        spawner.timer = 0;
        Play("wait 0.02");
        Assert.Equal(3.5f, spawner.capTime);
    }

    [Fact]
    public void Enemies()
    {
        Transform enemy = Enemy(10, 3, 0);
        Play("wait 1");
        Near(new Vector3(-1, 0, 0), (enemy.position - new Vector3(10, 3, 0)).normalized);
        Near((Find("player").position - enemy.position).normalized, enemy.forward);
    }

    [Fact]
    public void Kettle()
    {
        tkKettle kettle = Find("tkKettle").GetComponent<tkKettle>();
        Play("wait 0.02;attack;wait 1");
        Assert.Equal(5, kettle.healthBar);
        // The kettle sits at (0, 1, 0), so the centre distance is 1.4. That is below the radii sum
        // of 1 + 0.5, so the two touch.
        Enemy(0, 1, 1.4f);
        Play("wait 1");
        Assert.Equal(4, kettle.healthBar);
        kettle.healthBar = 1;
        Enemy(0, 1, 1.4f);
        Assert.Contains("gameOver", Play("wait 0.02"));
    }

    [Fact]
    public void Timer()
    {
        Find("timer").GetComponent<generalTimer>().timer = 0.1f;
        // Each wait 0.06 runs three 0.02 frames. After 0.06 s the timer is still short of 0.1, and
        // after 0.12 s it has passed, so only then is win active and printed.
        Assert.DoesNotContain("win", Play("wait 0.06"));
        Assert.Contains("win", Play("wait 0.06"));
    }
}
