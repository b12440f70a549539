using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class GameTests
{
    readonly Scene scene = new();
    string State => scene.player.GetComponent<Animator>().stateName;
    TargetHandler Handler => scene.player.GetComponent<TargetHandler>();

    void Run(params string[] lines) => lines.ToList().ForEach(scene.Run);

    GameObject Find(string name) => scene.objects.Find(gameObject => gameObject.name == name);

    static void Near(float x, float z, Vector3 actual) => Assert.True(Vector3.Distance(new Vector3(x, 0, z), actual) < 0.01f, actual.ToString());

    [Fact]
    public void HeldKeysMoveTheCube()
    {
        Run("keys W", "wait 50", "keys", "wait 5");
        Near(5, 4, scene.cube.transform.position);
    }

    [Fact]
    public void SleeperWakesWithinSightAndKeepsChasing()
    {
        var agent = scene.enemy.GetComponent<NavMeshAgent>();
        Run("move -1 0", "wait 90");
        Assert.False(agent.hasPath);
        Run("wait 20");
        Near(0, 11, agent.destination);
        Run("move 1 0", "wait 150");
        Near(0, -4, agent.destination);
    }

    [Fact]
    public void MoveInputFollowsTheCamera()
    {
        var player = scene.player.transform;
        var animator = scene.player.GetComponent<Animator>();
        Run("move 0 1", "wait 50");
        Near(5, 0, player.position);
        Near(1, 0, player.forward);
        Assert.True(animator.GetFloat("FreeLookSpeed") > 0.99f);
        Run("move 0 0", "wait 50");
        Near(5, 0, player.position);
        Near(1, 0, player.forward);
        Assert.True(animator.GetFloat("FreeLookSpeed") < 0.01f);
    }

    [Fact]
    public void TargetLocksOnUntilToggledDestroyedOrOutOfRange()
    {
        Run("target");
        Assert.Equal(("TargetingBlendTree", "Near"), (State, Handler.CurrentTarget.gameObject.name));
        Run("target");
        Assert.Equal(("FreeLookBlendTree", null), (State, Handler.CurrentTarget));

        Run("target");
        Object.Destroy(Find("Near"), 0);
        Run("wait 1");
        Assert.Equal("FreeLookBlendTree", State);

        Run("target");
        Find("Mid").transform.position = new Vector3(0, 0, 30);
        Run("wait 2");
        Assert.Equal("FreeLookBlendTree", State);

        Run("move 0 -1", "wait 150", "target");
        Assert.Equal(("FreeLookBlendTree", 0), (State, Handler.Targets.Count));
    }

    [Fact]
    public void AttackKillsOnlyTheTargetNearestTheWeapon()
    {
        GameObject near = Find("Near"), mid = Find("Mid"), far = Find("Far");
        near.transform.position = new Vector3(0, 0, 2);
        mid.transform.position = new Vector3(0, 0, 5);
        far.transform.position = new Vector3(0, 0, 8);
        Run("wait 1", "attack");
        Assert.Equal("Attack", State);
        Assert.Equal(new[] { "Mid", "Far" }, Handler.Targets.Select(target => target.gameObject.name));
        Run("wait 45");
        Assert.True(State == "FreeLookBlendTree" && near != null);
        Run("wait 10");
        Assert.True(near == null && mid != null && far != null);

        Run("attack", "wait 30");
        Assert.True(State == "FreeLookBlendTree" && Handler.Targets.Count == 2);

        mid.transform.position = far.transform.position = new Vector3(0, 0, 1);
        Run("wait 1", "attack", "wait 30", "attack");
        Assert.Empty(Handler.Targets);
    }
}
