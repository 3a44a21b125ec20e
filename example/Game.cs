/*
 * Builds a small scene from the game's components, then drives it with text commands, one per
 * line. An action name with two numbers holds that vector on the input action, a bare attack line
 * fires the attack action once, and wait advances the scene frame by frame and then prints every
 * active object's name, position and rotation. Build must run before Play, because Play looks up
 * actions on the input asset that Build creates. A held vector stays in place until another
 * command for that action replaces it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.InputSystem;

// The host's part: builds the scene and plays commands.
public static class Game
{
    static InputActionAsset input;

    /// <summary>
    /// Every object starts at height 1. Objects made inactive here get no frame calls and are not
    /// returned by GameObject.Find until something activates them.
    /// </summary>
    static GameObject Make(string name, float x = 0, float z = 0, bool active = true, string tag = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, 1, z);
        g.SetActive(active);
        return g;
    }

    public static void Build()
    {
        // Every new GameObject registers itself in Scene.objects, so clearing the list first lets
        // Build run again on an empty scene.
        Scene.objects.Clear();
        input = new InputActionAsset("move", "look", "attack");
        Make("popper").AddComponent<AudioSource>();
        Make("death").AddComponent<AudioSource>();
        GameObject shell = Make("shell", active: false);
        fly flight = shell.AddComponent<fly>();
        flight.speed = 1000;
        flight.rb = shell.AddComponent<Rigidbody>();
        flight.col = shell.AddComponent<SphereCollider>();
        flight.col.radius = 0.25f;

        GameObject player = Make("player", 0, -5), orientation = Make("orientation"), camera = Make("Main Camera");
        playerMovement walk = player.AddComponent<playerMovement>();
        walk.act = input;
        walk.speed = walk.groundDrag = 5;
        walk.camHandler = orientation.transform;
        walk.rb = player.AddComponent<Rigidbody>();
        walk.step = Make("steps").AddComponent<AudioSource>();
        walk.shell = shell;
        walk.cameraTransform = camera.transform;
        player.AddComponent<AudioSource>();
        cameraController view = camera.AddComponent<cameraController>();
        view.map = input;
        view.sensX = view.sensY = 1;
        view.orientation = orientation.transform;
        camera.AddComponent<MoveCamera>().cameraPosition = player.transform;

        GameObject kettle = Make("tkKettle");
        kettle.AddComponent<tkKettle>().gameOver = Make("gameOver", active: false);
        kettle.AddComponent<SphereCollider>().radius = 1;
        Make("wall", 0, 30, tag: "destroy").AddComponent<SphereCollider>().radius = 5;
        generalTimer timer = Make("timer").AddComponent<generalTimer>();
        timer.timer = 60;
        timer.win = Make("win", active: false);

        GameObject enemy = Make("enemy", active: false, tag: "enemy");
        enemyAIScript ai = enemy.AddComponent<enemyAIScript>();
        ai.speed = 5;
        ai.rb = enemy.AddComponent<Rigidbody>();
        ai.rb.linearDamping = 1;
        enemy.AddComponent<SphereCollider>().radius = 0.5f;
        enemy.AddComponent<billboardingObject>();
        SpawnigEnemis spawner = Make("spawner").AddComponent<SpawnigEnemis>();
        spawner.enemyPrefab = enemy;
        spawner.capTime = 4;
        // The four spawn points sit 15 units out from the centre along +x, -x, +z and -z.
        spawner.EnemisSpawnPoint = new() { Make("spawn", 15).transform, Make("spawn", -15).transform, Make("spawn", 0, 15).transform, Make("spawn", 0, -15).transform };
    }

    public static void Play(TextReader commands)
    {
        for (string line; (line = commands.ReadLine()) != null;)
        {
            string[] words = line.Split(' ');
            InputAction action = input.FindAction(words[0]);
            // This compares the whole line, so attack followed by more words falls to the next
            // branch and must then carry two numbers.
            if (line == "attack")
            {
                action.Perform();
            }
            else if (action != null)
            {
                // Both numbers must parse as floats, and the vector stays held, so move 1 1 keeps
                // moving until a later move 0 0.
                action.Hold(new Vector2 { x = float.Parse(words[1]), y = float.Parse(words[2]) });
            }
            else if (words[0] == "wait")
            {
                // Each pass runs one scene frame worth Time.deltaTime. The 0.01 margin absorbs
                // float rounding, so wait 0.02 runs one frame and wait 1 runs 50.
                for (float time = float.Parse(words[1]); time > 0.01f; time -= Time.deltaTime)
                {
                    Scene.Step();
                }
                Scene.objects.FindAll(g => g.activeSelf).ForEach(g => Console.WriteLine($"{g.name} {g.transform.position} {g.transform.rotation}"));
            }
            else
            {
                Console.WriteLine("unknown command: " + line);
            }
        }
    }

    public static void Main()
    {
        Build();
        Play(Console.In);
    }
}
