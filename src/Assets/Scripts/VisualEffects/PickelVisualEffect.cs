/*
 * Plays a short strike animation each time the manual tool is used. When a game model loads, it
 * subscribes to DoToolEffect on the first tool, cast to ManualTool. On each manual use it starts a
 * coroutine that places the pick near the touch point and switches the particles and line on. Over
 * strikeTime it then sweeps the pick and a trailing line segment across a random diagonal, and
 * afterwards switches them off. Subscriptions are removed on model unload and on destroy, so a
 * reloaded model is not subscribed twice.
 */
using UnityEngine;
using System.Collections;

public class PickelVisualEffect : MonoBehaviour
{
	public float strikeTime = 0.15f;
	public Transform pickelTransform;
	public ParticleSystem pickelParticleSystem;
	public int EmissionRate = 30;
	public LineRenderer pickelLineRenderer;
	public Camera gameCamera;

	private ManualTool _pickel;

	protected Transform _transform;
	/// <summary>
	/// Two-point buffer reused by SetLocalLineStartEnd on every frame of the strike.
	/// </summary>
	private Vector3[] _linePoints = new Vector3[] { Vector3.zero, Vector3.zero };

	public Transform Transform { 
	get {
			if (_transform == null) {
				_transform = GetComponent<Transform>();
			}
			return _transform;
		}
	}

	public bool IsRunning {
		// Switches emission and the line renderer together; turning off also collapses the line
		// onto this object's position before hiding it.
		set {
			if (value) {
				pickelParticleSystem.emissionRate = EmissionRate;
				pickelLineRenderer.enabled = true;
			}
			else {
				pickelParticleSystem.emissionRate = 0f;
				SetLocalLineStartEnd(Vector3.zero, Vector3.zero);
				pickelLineRenderer.enabled = false;
			}
		}
		get {
			return pickelParticleSystem.emissionRate >= 0f && pickelLineRenderer.enabled;
		}
	}

    public void Start()
    {
		// Starts hidden, so nothing shows until the first manual tool use.
		IsRunning = false;
		GameManager.Instance.GameModelLoaded += Instance_GameModelLoaded;
		GameManager.Instance.GameModelUnloaded += Instance_GameModelUnloaded;
    }
	
	public void OnDestroy()
	{
		GameManager gameManager = GameManager.Instance;
		if (gameManager != null) {
			gameManager.GameModelLoaded -= Instance_GameModelLoaded;
			gameManager.GameModelUnloaded -= Instance_GameModelUnloaded;
		}
		
		if (_pickel != null) {
			_pickel.DoToolEffect -= PickelVisualEffect_DoToolEffect;
			_pickel = null;
		}
	}
	
	void Instance_GameModelLoaded (object sender, System.EventArgs e)
	{
		_pickel = GameManager.Instance.GameCore.GameActionElements.Tools[0] as ManualTool;
		_pickel.DoToolEffect += PickelVisualEffect_DoToolEffect;
	}
	
	void Instance_GameModelUnloaded (object sender, System.EventArgs e)
	{
		if (_pickel != null) {
			_pickel.DoToolEffect -= PickelVisualEffect_DoToolEffect;
			_pickel = null;
		}
	}

	void PickelVisualEffect_DoToolEffect (ToolType toolType, int effectAmount, bool isManual)
	{
		// Only manual uses play the effect; other DoToolEffect calls on this tool are ignored.
		if (isManual) {
			StartPickelEffect();
		}
	}

	
	
	public void StartPickelEffect()
	{
		StartCoroutine(PlayPickelEffectForLimitedTime());
	}
	
	
	private IEnumerator PlayPickelEffectForLimitedTime()
	{
		// Defaults to screen center when there is no touch, so mouse or non-touch strikes aim at
		// the middle.
		Vector3 clickCenter = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
		if (Input.touchCount > 0) {
			clickCenter = Input.touches[0].position;
		}
		
		// Plane faces -z and passes through this object, so the ray hit is the touch point
		// projected onto the effect's depth.
		Plane collisionPlane = new Plane(new Vector3(0f, 0f, -1f), Transform.position);
		Ray clickRay = gameCamera.ScreenPointToRay(clickCenter);

		float rayDistance;
		if (collisionPlane.Raycast(clickRay, out rayDistance)) {
			clickCenter = clickRay.GetPoint(rayDistance);			
			// Converted to an offset from this object. Offsets longer than 20 units are clamped,
			// for example an offset of length 30 is rescaled to length 20 in the same direction.
			clickCenter -= Transform.position;
			if (clickCenter.sqrMagnitude > 20f * 20f) {
				clickCenter.Normalize();
				clickCenter *= 20f;
			}
		}
		else {
			// If the ray misses the plane, the strike is centered on this object.
			clickCenter = Vector3.zero;
		}

		// x is random in [-1, 1] and y is 1, then normalized, so the strike runs from an upper
		// point down through clickCenter to the mirrored lower point.
		Vector3 offset = new Vector3(-1f + Random.value * 2f, 1f, 0f).normalized;

		Vector3 localEndPointPositionStart = clickCenter + offset;
		Vector3 localEndPointPositionEnd = clickCenter - offset;		
		pickelTransform.localPosition = localEndPointPositionStart;

		IsRunning = true;
		
		float dt = strikeTime;
		
		while (dt > 0)
		{
			yield return null;
			
			dt -= Time.deltaTime;
			// With progress p = 1 - dt/strikeTime, the line runs from p - 0.5 to p + 0.5 along the
			// path, clamped to [0, 1]. At p = 0.25 it covers 0 to 0.75; at p = 1 it covers 0.5 to
			// 1, so the segment slides through.
			SetLocalLineStartEnd(Vector3.Lerp(localEndPointPositionStart, localEndPointPositionEnd, Mathf.Clamp01(1f - dt/strikeTime - 0.5f)), Vector3.Lerp(localEndPointPositionStart, localEndPointPositionEnd, Mathf.Clamp01(1f - dt/strikeTime + 0.5f)));			
			// The pick itself follows p exactly, ending at the lower point once dt reaches 0.
			pickelTransform.localPosition = Vector3.Lerp(localEndPointPositionStart, localEndPointPositionEnd, Mathf.Clamp01(1f - dt/strikeTime));
		}
		
		IsRunning = false;
	}

	private void SetLocalLineStartEnd(Vector3 start, Vector3 end)
	{
		
		// Offsets are added to the world position without rotation or scale, so the line is drawn
		// in world space relative to this object.
		_linePoints[0] = Transform.position + start;
		_linePoints[1] = Transform.position + end;
		pickelLineRenderer.SetPositions(_linePoints);
	}
}
