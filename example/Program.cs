// The engine's part for the stand-in in stubs/: scenes, frames and the player's input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Seconds of game time per step: "space" and "click" take one step, and "wait 1" takes
    /// Math.Round(1 / 0.02) = 50 steps.
    /// </summary>
    public const float Frame = 0.02f;

    public static void Main()
    {
        Load("StartScene");
        // Reads one command per line until input ends or Host.quit is set, and prints the scene
        // after each line, blank lines included.
        for (string line; !Host.quit && (line = Console.ReadLine()) != null; Print()) Do(line);
    }

    /// <summary>
    /// Host.build has to be set first, because the stub's LoadScene clears Host.objects and calls
    /// it straight away to fill the new scene.
    /// </summary>
    public static void Load(string scene) { Host.build = Build; SceneManager.LoadScene(scene); }

    public static void Do(string line)
    {
        // The first word picks the action. Any other word is called by reflection as a public
        // method on every script of every active object, with the remaining words passed as string
        // arguments, as in "LoadScene GameScene2".
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // "trigger" puts a collider on a new object named and tagged after its argument, then runs
        // a zero-second step. That object is never added to Host.objects.
        if (w[0] is "space" or "click") Host.Step(Frame, w[0] == "space" ? "space" : "mouse0");
        else if (w[0] == "wait") for (int i = 0; i < Math.Round(float.Parse(w[1]) / Frame); i++) Host.Step(Frame);
        else if (w[0] == "trigger") { GameObject.Find("Bird")?.SendMessage("OnTriggerEnter2D", new GameObject(w[1]) { tag = w[1] }.AddComponent<Collider2D>()); Host.Step(0); }
        else if (w[0] == "hit") GameObject.Find("Bird")?.SendMessage("OnCollisionEnter2D", new Collision2D());
        else foreach (var c in Host.Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            c.GetType().GetMethod(w[0])?.Invoke(c, w.Skip(1).ToArray());
    }

    static void Print()
    {
        Console.WriteLine($"{SceneManager.GetActiveScene().name}, timeScale {Time.timeScale}");
        foreach (var o in Host.Active())
            Console.WriteLine($"  {o.name} at {o.transform.position} {o.GetComponent<Text>()?.text} {o.GetComponent<Rigidbody2D>()?.velocity}");
    }

    /// <summary>
    /// Called through Host.build: "StartScene" gets the menu, and every other name builds the same
    /// game scene.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "StartScene")
        {
            Add("Menu Canvas").AddComponent<MainMenuManager>().gameObject.AddComponent<MainCanvasManager>().Loosepanel = Add("Loose Panel", false);
            return;
        }
        var manager = Add("Game Manager").AddComponent<GameManager>();
        manager.gameOverCanvas = Add("Game Over Canvas", false);
        var bird = Add("Bird");
        bird.AddComponent<Rigidbody2D>();
        var fly = bird.AddComponent<FlyLittleBird>();
        (fly.gameManager, fly.velocity, fly.playSound, fly.playSound2) = (manager, 5, Sound("flap"), Sound("crash"));
        bird.AddComponent<ScoreDetection>().playSound = Sound("point");
        var score = Add("Score Canvas").AddComponent<canvasScript>();
        (score.txtscore, score.txtmscore) = (Add("Score").AddComponent<Text>(), Add("Best Score").AddComponent<Text>());
        var spawner = Add("Pipe Spawner").AddComponent<PipeSpawner>();
        (spawner.transform.position, spawner.height, spawner.pipe) = (new Vector3(3, 0, 0), 1.5f, new GameObject("Pipe"));
        spawner.pipe.AddComponent<Move>().speed = 2;
        Add("Piece 1").tag = Add("Piece 2").tag = "piece";
    }

    static AudioSource Sound(string name) => new GameObject(name).AddComponent<AudioSource>();

    static GameObject Add(string name, bool active = true)
    {
        Host.objects.Add(new GameObject(name) { activeSelf = active });
        return Host.objects.Last();
    }
}
