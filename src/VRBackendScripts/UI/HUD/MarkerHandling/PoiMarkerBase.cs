using DG.Tweening;
using UnityEngine;

/// <summary>
/// A point of interest's marker: its own state machine (Shown, Idle, Hover, Open) driven by RenderingActive,
/// the gaze (a ray from the VR camera that hits its collider) and the primary button; it opens and closes its information panel.
/// </summary>
public abstract class PoiMarkerBase : MonoBehaviour
{
	public string poiId;

	public PoiType type;

	public float east;

	public float north;

	public float elevation;

	public int priority;

	public PoiInformationPanel poiInformation;

	protected const float HandleSize = 0.5f;

	private const float TransitionTime = 0.5f;

	private GenericStateMachine _stateMachine;

	private bool _renderingActive;

	public PoiMarkerState State
	{
		get
		{
			return (PoiMarkerState)_stateMachine.CurrentState.Id;
		}
	}

	public bool IsInTransition
	{
		get
		{
			return _stateMachine.IsInTransition;
		}
	}

	public bool RenderingActive
	{
		get
		{
			return _renderingActive;
		}
		set
		{
			_renderingActive = value;
		}
	}

	public bool IsInStateOrTransitionTo(PoiMarkerState state)
	{
		return _stateMachine.IsInStateOrInTransitionTo((int)state);
	}

	protected virtual void Awake()
	{
		_stateMachine = new GenericStateMachine(null, OnMachineChangeStarted, OnMachineChangeEnded);
		GenericState shown = AddState(PoiMarkerState.Shown);
		GenericState idle = AddState(PoiMarkerState.Idle);
		GenericState hover = AddState(PoiMarkerState.Hover);
		GenericState open = AddState(PoiMarkerState.Open);
		AddTransitions(shown, idle);
		AddTransitions(idle, shown, hover, open);
		AddTransitions(hover, shown, idle, open);
		AddTransitions(open, shown, idle, hover);
		_stateMachine.RequestStateChange((int)PoiMarkerState.Shown);
	}

	private GenericState AddState(PoiMarkerState state)
	{
		return _stateMachine.AddState((int)state, state.ToString());
	}

	private void AddTransitions(GenericState from, params GenericState[] targets)
	{
		foreach (GenericState to in targets)
		{
			from.AddTransition(to, new DynamicTweenTransition((f, t) => InitTween((PoiMarkerState)f, (PoiMarkerState)t), from.Name + "-" + to.Name, TransitionTime));
		}
	}

	protected virtual void Start()
	{
		Init();
	}

	public virtual void Init()
	{
		if (poiInformation != null)
		{
			poiInformation.Init(this);
		}
	}

	private void OnMachineChangeStarted(GenericState from, GenericState to)
	{
		OnStateChangeStarted((PoiMarkerState)from.Id, (PoiMarkerState)to.Id);
		if (poiInformation != null)
		{
			if (to.Id == (int)PoiMarkerState.Open)
			{
				poiInformation.Open();
			}
			else if (from.Id == (int)PoiMarkerState.Open)
			{
				poiInformation.Close();
			}
		}
	}

	private void OnMachineChangeEnded(GenericState from, GenericState to)
	{
		OnStateChangeEnded((PoiMarkerState)from.Id, (PoiMarkerState)to.Id);
	}

	public virtual void OnStateChangeStarted(PoiMarkerState from, PoiMarkerState to)
	{
	}

	public virtual void OnStateChangeEnded(PoiMarkerState from, PoiMarkerState to)
	{
	}

	/// <summary>
	/// The tween between two states; the change ends when it completes (null: at once).
	/// </summary>
	public virtual Tween InitTween(PoiMarkerState from, PoiMarkerState to)
	{
		return null;
	}

	private void Update()
	{
		CustomUpdate();
		if (IsInTransition)
		{
			return;
		}
		PoiMarkerState state = State;
		if (state == PoiMarkerState.Shown)
		{
			if (_renderingActive)
			{
				RequestState(PoiMarkerState.Idle);
			}
			return;
		}
		if (!_renderingActive)
		{
			RequestState(PoiMarkerState.Shown);
			return;
		}
		bool gazed = IsGazed();
		if (state == PoiMarkerState.Idle)
		{
			if (gazed)
			{
				RequestState(PoiMarkerState.Hover);
			}
		}
		else if (!gazed)
		{
			if (state == PoiMarkerState.Hover)
			{
				RequestState(PoiMarkerState.Idle);
			}
			else
			{
				CloseRequest();
			}
		}
		else if (VRInput.Instance != null && VRInput.Instance.PrimaryButton.State == VRButton.VRButtonState.Down)
		{
			OnButtonDownSave();
		}
	}

	protected virtual void CustomUpdate()
	{
	}

	/// <summary>
	/// Whether the gaze rests on the marker: the ray from the VR camera hits its collider first, or, while open, the cursor lies on its panel.
	/// </summary>
	private bool IsGazed()
	{
		Collider collider = GetComponent<Collider>();
		Transform cameraTransform = VRCameraSingleton.GetVRCameraTransform();
		RaycastHit hit;
		if (collider != null && collider.enabled && Physics.Raycast(cameraTransform.position, cameraTransform.forward, out hit, Mathf.Infinity) && hit.collider == collider)
		{
			return true;
		}
		return State == PoiMarkerState.Open && poiInformation != null && VRInput.IsCursorOn(poiInformation.transform as RectTransform);
	}

	private bool RequestState(PoiMarkerState state)
	{
		return _stateMachine.RequestStateChange((int)state);
	}

	/// <summary>
	/// The primary button went down while the marker is gazed at: it opens, or closes when open.
	/// </summary>
	protected virtual bool OnButtonDownSave()
	{
		if (State == PoiMarkerState.Open)
		{
			return CloseRequest();
		}
		return RequestState(PoiMarkerState.Open);
	}

	/// <summary>
	/// Closes the open marker, back to Hover while gazed at, else to Idle.
	/// </summary>
	protected virtual bool CloseRequest()
	{
		return RequestState(IsGazed() ? PoiMarkerState.Hover : PoiMarkerState.Idle);
	}

	/// <summary>
	/// Where a line from the marker to a target point leaves the marker.
	/// </summary>
	public virtual Vector3 GetMarkerConnectionPosition(Vector3 cameraPosition, Vector3 targetPosition)
	{
		return transform.position;
	}

	private void OnDrawGizmosSelected()
	{
		DrawOffsetGizmos();
	}

	protected virtual void DrawOffsetGizmos()
	{
		DrawHandle(transform.position);
	}

	protected void DrawHandle(Vector3 position)
	{
		Gizmos.color = Color.white;
		Gizmos.DrawWireSphere(position, HandleSize);
	}
}
