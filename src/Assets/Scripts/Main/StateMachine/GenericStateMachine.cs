using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// A state with an id and a name, and the transitions that leave it.
/// </summary>
public class GenericState {
	public readonly int Id;
	public readonly string Name;
	internal readonly Dictionary<int, StateTransition> Transitions = new Dictionary<int, StateTransition>();

	public GenericState(int id, string name) {
		Id = id;
		Name = name;
	}

	public void AddTransition(GenericState to, StateTransition transition) {
		Transitions[to.Id] = transition;
	}
}

/// <summary>
/// What happens between two states; calls done when it has ended.
/// </summary>
public abstract class StateTransition {
	public abstract void Run(GenericState from, GenericState to, Action done);
}

/// <summary>
/// Ends at once.
/// </summary>
public class EmptyTransition : StateTransition {
	public override void Run(GenericState from, GenericState to, Action done) {
		done();
	}
}

/// <summary>
/// Runs a coroutine on a host; it ends when the coroutine calls its callback or finishes.
/// </summary>
public class CoroutineTransition : StateTransition {
	private readonly Func<Action, IEnumerator> _routine;
	private readonly MonoBehaviour _host;

	public CoroutineTransition(Func<Action, IEnumerator> routine, MonoBehaviour host) {
		_routine = routine;
		_host = host;
	}

	public override void Run(GenericState from, GenericState to, Action done) {
		bool ended = false;
		Action once = () => { if (!ended) { ended = true; done(); } };
		_host.StartCoroutine(RunRoutine(once));
	}

	private IEnumerator RunRoutine(Action once) {
		yield return _routine(once);
		once();
	}
}

/// <summary>
/// Plays the tween that a factory makes for the ids of the two states; it ends when the tween completes or is killed.
/// </summary>
public class DynamicTweenTransition : StateTransition {
	private readonly Func<int, int, Tween> _createTween;

	public DynamicTweenTransition(Func<int, int, Tween> createTween, string name, float duration) {
		_createTween = createTween;
	}

	public override void Run(GenericState from, GenericState to, Action done) {
		Tween tween = _createTween(from.Id, to.Id);
		if (tween == null) {
			done();
			return;
		}
		bool ended = false;
		TweenCallback once = () => { if (!ended) { ended = true; done(); } };
		tween.OnComplete(once);
		tween.OnKill(once);
		tween.Play();
	}
}

/// <summary>
/// A state machine: the first request sets the state (init callback); a later one runs the transition
/// between the current and the requested state, with the started and ended callbacks around it.
/// </summary>
public class GenericStateMachine {
	private readonly Dictionary<int, GenericState> _states = new Dictionary<int, GenericState>();
	private readonly Action<GenericState> _onInit;
	private readonly Action<GenericState, GenericState> _onChangeStarted;
	private readonly Action<GenericState, GenericState> _onChangeEnded;

	public GenericState CurrentState { get; private set; }
	public GenericState TargetState { get; private set; }
	public bool IsInTransition { get { return TargetState != null; } }

	public GenericStateMachine(Action<GenericState> onInit, Action<GenericState, GenericState> onChangeStarted, Action<GenericState, GenericState> onChangeEnded) {
		_onInit = onInit;
		_onChangeStarted = onChangeStarted;
		_onChangeEnded = onChangeEnded;
	}

	public GenericState AddState(int id, string name) {
		GenericState state = new GenericState(id, name);
		_states[id] = state;
		return state;
	}

	public bool IsInStateOrInTransitionTo(int id) {
		return IsInTransition ? TargetState.Id == id : CurrentState != null && CurrentState.Id == id;
	}

	/// <summary>
	/// Answers false when there is no such state or transition, or a transition is still running.
	/// </summary>
	public bool RequestStateChange(int id) {
		GenericState to;
		if (!_states.TryGetValue(id, out to) || IsInTransition) {
			return false;
		}
		if (CurrentState == null) {
			CurrentState = to;
			if (_onInit != null) _onInit(to);
			return true;
		}
		StateTransition transition;
		if (!CurrentState.Transitions.TryGetValue(id, out transition)) {
			return false;
		}
		GenericState from = CurrentState;
		TargetState = to;
		if (_onChangeStarted != null) _onChangeStarted(from, to);
		transition.Run(from, to, () => {
			CurrentState = to;
			TargetState = null;
			if (_onChangeEnded != null) _onChangeEnded(from, to);
		});
		return true;
	}
}
