/*
 * Drives the game scene that Program builds through the same text commands a player would type. It
 * checks objects found through the stub engine, and counts sounds in the captured console output.
 * The constructor captures the console, resets timeScale, loads "GameScene" and runs one frame so
 * that every script's Start has run. Host, PlayerPrefs and Time are static, so values carry over
 * between tests unless reset.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, as the engine's state is static.
public class GameTests
{
    readonly StringWriter output = new();

    public GameTests()
    {
        Console.SetOut(output);
        Time.timeScale = 1; // whatever a crash in another test left
        Program.Load("GameScene");
        Do("wait 0.02");
    }

    static void Do(params string[] lines) { foreach (var line in lines) Program.Do(line); }
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static Transform[] Pipes() => Host.objects.Where(o => o.name == "Pipe").Select(o => o.transform).ToArray();
    /// <summary>
    /// Counts only whole lines equal to the AudioSource stub's output, so Print's lines never
    /// match.
    /// </summary>
    int Sounds(string name) => output.ToString().Split('\n').Count(l => l == "sound: " + name);

    [Fact]
    public void SpaceOrClickFlaps()
    {
        Do("space", "wait 1", "click");
        Assert.Equal(Vector2.up * 5, Get<Rigidbody2D>("Bird").velocity);
        Assert.Equal(2, Sounds("flap"));
    }

    [Fact]
    public void CrashShowsGameOverAndStopsTime()
    {
        Do("wait 1", "hit");
        var pipe = Pipes().Single().position;
        Do("wait 1");
        Assert.NotNull(GameObject.Find("Game Over Canvas"));
        Assert.Equal(pipe, Pipes().Single().position);
        Assert.Equal(1, Sounds("crash"));
    }

    [Fact]
    public void PipesMoveAndSpawnOnTime()
    {
        // The constructor's step is frame 1. The first pipe appears on frame 2 (0.04 s) at the
        // spawner's x of 3, and one second later speed 2 has taken it to x = 1.
        Assert.Empty(Pipes());
        Do("wait 0.02");
        var first = Pipes().Single();
        Assert.InRange(first.position.y, -1.5, 1.5);
        Do("wait 1");
        Assert.Equal(1, first.position.x, 3);
        float last = 0.04f;
        // Steps on from frame 53 to frame 2000 (40 s). A pipe at exactly x = 3 has only just
        // spawned, because a copy made during Update misses that frame's script list and has not
        // yet moved.
        for (int frame = 53; frame <= 2000; frame++)
        {
            Host.Step(Program.Frame);
            // The first pipe is still listed at frame 751 (15.02 s) and is gone by frame 753
            // (15.06 s).
            if (frame is 751 or 753) Assert.Equal(frame == 751, Pipes().Contains(first));
            if (!Pipes().Any(p => p.position.x == 3)) continue;
            var gap = frame * Program.Frame - last;
            // Spawns within the first 10 s must come 5 to 5.05 s apart, and later gaps may shrink
            // to 1 s. For example, the second pipe must appear between 5.04 and 5.09 s.
            Assert.InRange(gap, last <= 10 ? 5 : 1, 5.05);
            last += gap;
        }
        var spawner = Get<PipeSpawner>("Pipe Spawner");
        Assert.InRange(spawner.maxTime, 4.9, 4.9999);
        // Set to 1.001, maxTime must sit at exactly 1 after six more seconds.
        spawner.maxTime = 1.001f;
        Do("wait 6");
        Assert.Equal(1, spawner.maxTime);
    }

    [Fact]
    public void TriggersScoreSaveTheBestAndClearPieces()
    {
        // PlayerPrefs outlives each test, so the best score is reset to 0 first.
        PlayerPrefs.SetInt("meilleurscore", 0);
        Do("Replay", "wait 0.02", "trigger pipe");
        Assert.Empty(GameObject.FindGameObjectsWithTag("piece"));
        Assert.Equal(1, Sounds("point"));
        Do("trigger zonepoint", "trigger zonepoint");
        Assert.Equal("2", Get<Text>("Score").text);
        Assert.Equal(2, PlayerPrefs.GetInt("meilleurscore"));
        Do("hit", "Replay", "wait 0.02", "trigger zonepoint");
        Assert.Equal("1", Get<Text>("Score").text);
        Assert.Equal("Meilleur Score : 2", Get<Text>("Best Score").text);
        Assert.Equal(2, PlayerPrefs.GetInt("meilleurscore"));
        Assert.Equal(1, Time.timeScale);
        var manager = Get<GameManager>("Game Manager");
        manager.AddScore(2);
        manager.AddScore(3);
        Assert.Equal(5, manager.GetScore());
    }

    [Fact]
    public void ButtonsLoadScenesAndQuit()
    {
        // Each step is "command:expected scene". In game scenes, GameManager.Instance must be the
        // manager of the scene just built.
        foreach (var step in ("GoToMenu:StartScene,OnButtonMode2Click:GameScene2,Replay:GameScene2,GoToMenu:StartScene,"
            + "OnButtonMode1Click:GameScene,LoadScene GameScene2:GameScene2,GoToMenu:StartScene,Play:GameScene").Split(','))
        {
            Do(step.Split(':')[0], "wait 0.02");
            Assert.Equal(step.Split(':')[1], SceneManager.GetActiveScene().name);
            if (!step.EndsWith("StartScene")) Assert.Same(Get<GameManager>("Game Manager"), GameManager.Instance);
        }
        Do("Quitter");
        Assert.True(Host.quit);
        Host.quit = false;
        Do("GoToMenu");
        Get<MainCanvasManager>("Menu Canvas").ShowLoose();
        Assert.NotNull(GameObject.Find("Loose Panel"));
        Do("OnButtonRestartClick", "Quit");
        Assert.Null(GameObject.Find("Loose Panel"));
        Assert.True(Host.quit);
    }
}
