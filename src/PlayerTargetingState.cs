/*
 * Keeps the player locked on while a target exists. Tick falls back to free look once
 * CurrentTarget becomes null, and a second target input also returns to free look. Attack input is
 * not subscribed here.
 */
using UnityEngine;

public class PlayerTargetingState : PlayerBaseState
{
    private readonly int TargetLookBlendTree = Animator.StringToHash("TargetingBlendTree");
    private readonly int TargetLookSpeed = Animator.StringToHash("TargetingLookSpeed");
    public PlayerTargetingState(PlayerStateMachine stateMachine) : base(stateMachine)
    {
    }

    public override void Enter()
    {

        stateMachine.Animator.Play(TargetLookBlendTree);

        stateMachine.InputHandler.TargetEvent += targetOff;

    }

    public override void Exit()
    {
        // This runs on every exit, so leaving by either path clears the selection.
        stateMachine.TargetHandler.DeselectTarget();

        stateMachine.InputHandler.TargetEvent -= targetOff;

    }

    public override void Tick(float deltaTime)
    {
        if (stateMachine.TargetHandler.CurrentTarget == null)
        {
            stateMachine.SwitchState(new PlayerFreeLookState(stateMachine));
            return;
        }

     
    }
    private void targetOff()
    {
        stateMachine.SwitchState(new PlayerFreeLookState(stateMachine));
    }



}
