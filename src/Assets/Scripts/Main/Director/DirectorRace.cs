/*
 * Runs a race scene as a three-state machine. Welcome shows a marker, and a primary-button press
 * moves on to StartRace, which shows a down arrow and the start trigger. AllIn hides the arrow,
 * applies the POI filter, plays the zeppelin escort paths and lets the start trigger close after a
 * delay. Start builds the states and their transitions, and Update enters Welcome on the first
 * frame with no current state. The base Director calls the OnStateChange hooks that do the visual
 * work for each state.
 */
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class DirectorRace : Director {
	public enum State {
		Welcome,
		StartRace,
		AllIn
	}
	
    #region Public
	public PoiMarkerBase welcomeMarker;
	public GameObject arrowDown;
	public PoiMarkerTrigger startRaceTrigger;	

	public PoiMarkerRing3D zeppelinGBTEscort;
	public PoiMarkerRing3D zeppelinCarEscort;
	public float ZeppelinFinalScale = 0.5f;
	public float CloseAllowedDelay = 3.0f;
	#endregion

	#region Unity fucntionality
	protected override void Start() {
		base.Start();
		// Each state id is its enum value cast to int, so RequestStateChange((int)State.X) finds
		// the state added here.
		GenericState welcomeState = _stateMachine.AddState((int)State.Welcome, State.Welcome.ToString());
		GenericState startRaceState = _stateMachine.AddState((int)State.StartRace, State.StartRace.ToString());
		GenericState allInState = _stateMachine.AddState((int)State.AllIn, State.AllIn.ToString());

		// These two forward transitions are the only ones added here.
		welcomeState.AddTransition(startRaceState, new EmptyTransition());
		startRaceState.AddTransition(allInState, new EmptyTransition());
		
		arrowDown.SetActive(false);
	}

	protected void Update() {
		// With no current state the machine has not started, so the welcome marker is shown before
		// Welcome is requested.
		if (_stateMachine.CurrentState == null) {
			welcomeMarker.RenderingActive = true;
			_stateMachine.RequestStateChange((int)State.Welcome);
			return;
		}
		
		if (_stateMachine.CurrentState.Id == (int)State.Welcome) {
			VRInput input = VRInput.Instance;

			if (input.PrimaryButton.State == VRButton.VRButtonState.Down) {
				_stateMachine.RequestStateChange((int)State.StartRace);
			}
		}
	}
	#endregion

	#region Director Implemntation

	protected override void OnStateMachineInit(GenericState initState) {

	}

	protected override void OnStateChangeStarted(GenericState from, GenericState to) {
		if (to != null) {
			if (to.Id == (int)State.AllIn) {
				// Both escorts are shrunk to zero scale before AllIn ends. PrepareZeppelin checks
				// each one for null, so a missing car escort is skipped.
				if (zeppelinGBTEscort != null) {
					PrepareZeppelin(zeppelinGBTEscort);
					PrepareZeppelin(zeppelinCarEscort);
				}
			}
		}
	}

	protected override void OnStateChangeEnded(GenericState from, GenericState to) {
		if (to != null) {
			if (to.Id == (int)State.StartRace) {
				welcomeMarker.RenderingActive = false;
				arrowDown.SetActive(true);

				startRaceTrigger.RenderingActive = true;
			} else if(to.Id == (int)State.AllIn) {
				arrowDown.SetActive(false);
				SingletonScene<PoiFilterManager>.Instance.ApplyPoiTypeFilter();
				EnableZepplin(zeppelinGBTEscort, ZeppelinFinalScale);
				EnableZepplin(zeppelinCarEscort, ZeppelinFinalScale);

				startRaceTrigger.EnableLiftPoi();
				// AllowClosing runs CloseAllowedDelay seconds (3 by default) after AllIn is
				// entered.
				DOVirtual.DelayedCall(CloseAllowedDelay, startRaceTrigger.AllowClosing).Play();
			}
		}
	}

	#endregion

	#region Zeppelin

	protected void PrepareZeppelin(PoiMarkerRing3D zeppelin) {
		if (zeppelin != null) {
			zeppelin.Marker.transform.localScale = Vector3.zero;
		}
	}

	protected void EnableZepplin(PoiMarkerRing3D zeppelin, float originalScale) {
		if (zeppelin != null) {
			DOTweenPath path = zeppelin.GetComponent<DOTweenPath>();
			if (path != null) {
				path.DOPlay();
			}
		}
	}

	/// <summary>
	/// Requests AllIn, which the StartRace to AllIn transition added in Start permits.
	/// </summary>
	private void StartRaceProgress() {
		_stateMachine.RequestStateChange((int)State.AllIn);
	}

	#endregion
}
