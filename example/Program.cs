// The host's part: lays out a scene as SampleScene would hold it and runs its frames on the stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using static SampleScene;

// Builds a scene, holds the forward axis at 1 and steps frames until a script loads a scene or
// frame 999 ends, printing state every 25 frames and at the end. Then it presses each menu button
// and sends a new object into each portal, printing the scene name held after each.
var scene = new SampleScene();
Input.axes["Vertical"] = 1;
for (var frame = 1; SceneManager.loadedScene == null && frame < 1000; frame++)
{
    // Mouse X is 0 for frames 1–20, 1 for 21–30, -1 for 31–40 and 0 after that, so frame 25 gives
    // 1 and frame 35 gives -1.
    Input.axes["Mouse X"] = frame <= 20 || frame > 40 ? 0 : frame <= 30 ? 1 : -1;
    if (frame == 100)
    {
        // Frame clears keysDown after the scripts run, so C reads as pressed in frame 100 only.
        Input.keysDown.Add(KeyCode.C);
    }
    scene.Frame();
    if (frame % 25 == 0)
    {
        Console.WriteLine(scene);
    }
}
Console.WriteLine($"{scene}, scene loaded: {SceneManager.loadedScene}");

var buttons = new GameObject().AddComponent<ButtonManager>();
Console.WriteLine($"Restrat, Back, Tutorial: {Loads(buttons.Restrat)}, {Loads(buttons.Back)}, {Loads(buttons.Tutorial)}");
Console.WriteLine($"PortalToGameScene, PortalToTutorial: {Enter<PortalToGameScene>()}, {Enter<PortalToTutorial>()}");

public class SampleScene
{
    public readonly GameObject player = Place(0, 0, "Player"), enemy = Place(0, 30, "Enemy");
    public readonly GameObject prisoner = Place(1.5f, 12), sign = Place(0, 8);
    public readonly FollowCamera cameras;
    public readonly NavMeshAgent agent;
    /// <summary>
    /// Sign and enemy each enter this set on their first touch, so each gets OnCollisionEnter at
    /// most once per scene.
    /// </summary>
    readonly HashSet<GameObject> touched = new();

    public SampleScene()
    {
        player.AddComponent<CharacterController>().isGrounded = true;
        player.AddComponent<Rigidbody>();
        player.AddComponent<MouseCursor>();
        player.AddComponent<PlayerMovement>().sensitivity = 1;
        player.AddComponent<FootSteps>();
        cameras = player.AddComponent<FollowCamera>();
        cameras.follow = new GameObject().AddComponent<Camera>();
        cameras.eyes = new GameObject().AddComponent<Camera>();
        agent = enemy.AddComponent<NavMeshAgent>();
        var enemyController = enemy.AddComponent<EnemyController>();
        enemyController.Player = player;
        enemyController.patrolPoints = new[] { Place(3, 30).transform, Place(-3, 30).transform };
        prisoner.AddComponent<Prisoner>().Player = player;
        sign.AddComponent<Tutorial>();
        Send("Awake");
        Send("Start");
    }

    public void Send(string message) => Array.ForEach(new[] { player, enemy, prisoner, sign }, o => o.SendMessage(message));

    public void Frame()
    {
        Send("Update");
        Send("FixedUpdate");
        // Keys are cleared after both passes, so a key press is seen in one frame only.
        Input.keysDown.Clear();
        foreach (var other in new[] { sign, enemy })
        {
            // A touch is any centre distance under 1. The player at z 7.5 is 0.5 from the sign at
            // z 8 and touches it.
            if (Vector3.Distance(player.transform.position, other.transform.position) < 1 && touched.Add(other))
            {
                player.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
                other.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
            }
        }
        // Time moves on last, so callbacks queued with Invoke run at the end of the frame whose
        // step reaches their due time.
        Time.Advance();
    }

    public override string ToString() => $"{Time.time:F1}s player {player.transform.position} startWalking "
        + $"{Told(player, "startWalking")} Dead {Told(player, "Dead")}, enemy speed {agent.speed} attack {Told(enemy, "attack")} to "
        + $"{agent.destination}, GetUp {Told(prisoner, "GetUp")}, Visited {Told(sign, "Visited")}, {(cameras.follow.enabled ? "follow" : "eyes")} on";

    /// <summary>
    /// The scene name is not cleared first, so an action that loads nothing reports the previous
    /// name.
    /// </summary>
    public static string Loads(Action action)
    {
        action();
        return SceneManager.loadedScene;
    }

    public static string Enter<T>() where T : MonoBehaviour, new() =>
        Loads(() => new GameObject().AddComponent<T>().gameObject.SendMessage("OnTriggerEnter", new Collider()));

    public static bool Told(GameObject gameObject, string name) => gameObject.GetComponent<Animator>().parameters.GetValueOrDefault(name);

    static GameObject Place(float x, float z, string tag = "Untagged")
    {
        var gameObject = new GameObject { tag = tag };
        gameObject.transform.position = new Vector3(x, 0, z);
        gameObject.AddComponent<Animator>();
        gameObject.AddComponent<AudioSource>();
        return gameObject;
    }
}
