using UnityEngine;

/// <summary>
/// Attack state: kills the weapon's closest target, then returns to free look after 1/ComboSpeed s.
/// </summary>
public class PlayerAttackState : PlayerBaseState
{
    private float timer;

    private readonly int Attack = Animator.StringToHash("Attack");

    public PlayerAttackState(PlayerStateMachine stateMachine) : base(stateMachine)
    {
    }

    public override void Enter()
    {
        stateMachine.Animator.Play(Attack);

        stateMachine.Weapon.TargetKill();
    }

    public override void Exit()
    {
    }

    public override void Tick(float deltaTime)
    {
        timer += deltaTime * stateMachine.ComboSpeed;

        if (timer >= 1f)
        {
            stateMachine.SwitchState(new PlayerFreeLookState(stateMachine));
        }
    }
}
