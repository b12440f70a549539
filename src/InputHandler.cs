using System;
using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Receives the player's input from PlayerInput (Send Messages) for the player states.
/// </summary>
public class InputHandler : MonoBehaviour
{
    public Vector2 MovementVal { get; private set; }

    public event Action TargetEvent;
    public event Action AttackEvent;

    private void OnMove(InputValue value)
    {
        MovementVal = value.Get<Vector2>();
    }

    private void OnTarget()
    {
        TargetEvent?.Invoke();
    }

    private void OnAttack()
    {
        AttackEvent?.Invoke();
    }
}
