/*
 * Runs one current state, ticking it each frame and swapping it through SwitchState.
 */
using UnityEngine;

public abstract class StateMachine : MonoBehaviour
{
    private State current;
    void Update()
    {
        current?.Tick(Time.deltaTime);
      
    }

    public void SwitchState(State newState)
    {
        current?.Exit();
        current = newState;
        current?.Enter();
    }
}
