// The engine's part: the scene, its frames, trigger overlaps by distance, and the input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.InputSystem;

public class Scene
{
    public readonly List<GameObject> objects = new();
    public readonly GameObject player, weapon, enemy, cube;
    readonly Dictionary<GameObject, HashSet<Collider>> overlaps = new();

    public Scene()
    {
        Time.deltaTime = 1 / 50f;

        player = Add("Player", 0, 0);
        var machine = player.AddComponent<PlayerStateMachine>();
        var targetHandler = player.AddComponent<TargetHandler>();
        player.AddComponent<SphereCollider>().radius = 10;
        weapon = Add("Weapon", 0, 0);
        var sword = weapon.AddComponent<Weapon>();
        var reach = weapon.AddComponent<SphereCollider>();
        reach.radius = 2;
        // The serialized properties, set as the Inspector would.
        foreach (var (script, name, value) in new (object, string, object)[] {
            (sword, "WeaponCollider", reach), (sword, "WeaponTargetHandler", targetHandler),
            (machine, "InputHandler", player.AddComponent<InputHandler>()), (machine, "TargetHandler", targetHandler),
            (machine, "CharacterController", player.AddComponent<CharacterController>()), (machine, "Weapon", sword),
            (machine, "Animator", player.AddComponent<Animator>()), (machine, "WalkMoveSpeed", 5f),
            (machine, "ComboSpeed", 2f), (machine, "RotationSmoothing", 10f) })
            script.GetType().GetProperty(name).SetValue(script, value);

        var camera = Add("Camera", 0, 0);
        camera.transform.rotation = Quaternion.LookRotation(new Vector3(1, -1, 0)); // looking down at the player
        Camera.main = camera.AddComponent<Camera>();
        foreach (var (name, z) in new[] { ("Near", 1.5f), ("Mid", 6f), ("Far", 20f) })
        {
            var target = Add(name, 0, z);
            target.AddComponent<Target>();
            target.AddComponent<Collider>();
        }
        enemy = Add("Enemy", 0, 40);
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<Sleeper>().player = player;
        cube = Add("Cube", 5, 0);
        cube.AddComponent<CharacterController>();
        cube.AddComponent<SimpleMovement>();

        Send("Start");
        Overlaps(); // the first physics step, so that what is in range at the start is known
    }

    GameObject Add(string name, float x, float z)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, 0, z);
        objects.Add(gameObject);
        return gameObject;
    }

    public void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "move":
                player.SendMessage("OnMove", new InputValue(new Vector2(float.Parse(words[1]), float.Parse(words[2]))));
                break;
            case "target":
                player.SendMessage("OnTarget");
                break;
            case "attack":
                player.SendMessage("OnAttack");
                break;
            case "keys":
                Input.held.Clear();
                Input.held.UnionWith(words.Skip(1).Select(Enum.Parse<KeyCode>));
                break;
            case "wait":
                Frames(int.Parse(words[1]));
                break;
            default:
                Frames(1);
                break;
        }
    }

    void Frames(int count)
    {
        for (; count > 0; count--)
        {
            Time.time += Time.deltaTime;
            Send("Update");
            weapon.transform.position = player.transform.position;
            Overlaps();
        }
    }

    void Send(string message)
    {
        foreach (var gameObject in objects.Where(gameObject => gameObject != null)) gameObject.SendMessage(message);
    }

    void Overlaps()
    {
        foreach (var gameObject in objects.Where(gameObject => gameObject != null))
        {
            if (gameObject.GetComponent<SphereCollider>() is not { enabled: true } trigger) continue;
            var now = objects.Where(other => other != gameObject && other != null).Select(other => other.GetComponent<Collider>())
                .Where(collider => collider is { enabled: true } && Vector3.Distance(collider.transform.position, gameObject.transform.position) <= trigger.radius)
                .ToHashSet();
            var before = overlaps.GetValueOrDefault(gameObject, new());
            foreach (var collider in now) gameObject.SendMessage(before.Contains(collider) ? "OnTriggerStay" : "OnTriggerEnter", collider);
            foreach (var collider in before.Except(now)) gameObject.SendMessage("OnTriggerExit", collider);
            overlaps[gameObject] = now;
        }
    }

    public string Status()
    {
        var animator = player.GetComponent<Animator>();
        var targetHandler = player.GetComponent<TargetHandler>();
        var agent = enemy.GetComponent<NavMeshAgent>();
        return $"time={Time.time:0.00} player={player.transform.position} facing={player.transform.forward}"
            + $" state={animator.stateName} FreeLookSpeed={animator.GetFloat("FreeLookSpeed"):0.00}"
            + $" target={(targetHandler.CurrentTarget == null ? "none" : targetHandler.CurrentTarget.gameObject.name)}"
            + $" targets=[{string.Join(",", targetHandler.Targets.Select(target => target.gameObject.name))}]"
            + $" enemy={(agent.hasPath ? agent.destination.ToString() : "asleep")} cube={cube.transform.position}";
    }
}
