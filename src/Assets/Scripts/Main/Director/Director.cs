using UnityEngine;

/// <summary>
/// Base of the scene directors: creates the state machine on Start and receives its callbacks.
/// </summary>
public abstract class Director : MonoBehaviour {
	protected GenericStateMachine _stateMachine;

	protected virtual void Start() {
		_stateMachine = new GenericStateMachine(OnStateMachineInit, OnStateChangeStarted, OnStateChangeEnded);
	}

	protected abstract void OnStateMachineInit(GenericState initState);
	protected abstract void OnStateChangeStarted(GenericState from, GenericState to);
	protected abstract void OnStateChangeEnded(GenericState from, GenericState to);
}
