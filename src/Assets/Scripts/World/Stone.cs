/*
 * A physics stone rests kinematic at its authored local pose until struck. A strike makes it
 * dynamic, applies tool-dependent impulses, launches any attached crystal and starts a 5-second
 * flight countdown. When the timer finishes, or the stone leaves the y range of -10 to 10, it
 * deactivates itself. A collision cuts the remaining flight time to one second and raises angular
 * drag. ResetStone restores the initial pose, returns any unlaunched crystal to TunnelManager and
 * resets the timer. Context-menu helpers derive mass and sphere collider size from mesh bounds.
 * StoneGroup overrides the virtual members.
 */
using UnityEngine;

[RequireComponent(typeof(Transform))]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Collider))]
public class Stone : MonoBehaviour 
{
	public static readonly Vector3 Size = new Vector3(0.5f, 0.5f, 0.5f);

	/// <summary>
	/// Upper bound on the flight time left after any collision.
	/// </summary>
	public static readonly float LifetimeAfterCollision = 1f;

	protected Crystal _crystal = null;

	protected Vector3 _initialLocalPosition;
	protected Vector3 _initialLocalRotation;
	protected Vector3 _initialLocalScale;

	protected Transform _transform;
	protected Rigidbody _rigidbody;
	protected SphereCollider _collider;

	/// <summary>
	/// Per-stone flight countdown; its state also drives IsReady.
	/// </summary>
	protected CountdownTimer _flyingTimer = new CountdownTimer(5f);

	public virtual int StoneCount { 
		get {
			return 1;
		}
	}

	public virtual Vector3 GlobalCenter {
		get {
			// Collider center rotated into world space and added to the position; scale is not
			// applied.
			return Transform.position + Transform.rotation * Collider.center;
		}
	}

	public Transform Transform {
		get {
			if (_transform == null) {
				_transform = GetComponent<Transform>();
			}
			return _transform;
		}
	}
	
	public Rigidbody Rigidbody {
		get {
			if (_rigidbody == null) {
				_rigidbody = GetComponent<Rigidbody>();
			}
			return _rigidbody;
		}
	}

	public SphereCollider Collider {
		get {
			if (_collider == null) {
				_collider = GetComponent<SphereCollider>();
			}
			return _collider;
		}
	}
	
	public Vector3 FlightDirection { get; set; }
	
	public virtual bool IsActive {
		get {
			return isActiveAndEnabled;
		}
		set {
			// Only calls SetActive when the state actually changes.
			if (isActiveAndEnabled != value) {
				gameObject.SetActive(value);
			}
		}
	}

	public virtual bool IsKinematic {
		get {
			// Reads as kinematic only when the rigidbody is kinematic and the collider is
			// disabled, which is the pair the setter writes.
			return (!Collider.enabled && Rigidbody.isKinematic);
		}
		set {
			if (value) {
				Rigidbody.isKinematic = true;
				Collider.enabled = false;
				// Clears any leftover motion so a later launch starts from rest.
				Rigidbody.velocity = Vector3.zero;
				Rigidbody.angularVelocity = Vector3.zero;
			}
			else {
				Rigidbody.isKinematic = false;
				Collider.enabled = true;
			}
		}
	}

	public virtual bool IsReady {
		get {
			// Ready only while the flight timer is in its Initialized state; ResetStone calls
			// Reset on it and StrikeIt calls Start.
			return _flyingTimer.State == CountdownTimer.TimerState.Initialized;
		}
	}

	public void Awake()
	{
		// Pose captured in Awake, before anything moves the stone, so ResetStone can restore it.
		_initialLocalPosition = Transform.localPosition;
		_initialLocalRotation = Transform.localEulerAngles;
		_initialLocalScale = Transform.localScale;

		IsKinematic = true;
		FlightDirection = new Vector3(0f, 0f, -1f);
	}

	public virtual void Update()
	{
		_flyingTimer.Run(Time.deltaTime);

		float y = Transform.position.y;
		// Deactivates when the countdown finishes or the stone falls or rises beyond 10 units
		// vertically.
		if (_flyingTimer.State == CountdownTimer.TimerState.Finished || y < -10f || y > 10f) {
			if (IsActive) {
				IsActive = false;
			}
		}
	}

	public virtual void ResetStone()
	{
		if (_crystal != null) {
			// A crystal still attached at reset was never launched, so it goes back to
			// TunnelManager.
			TunnelManager.Instance.ReturnCrystal(_crystal);
			_crystal = null;
		}

		IsKinematic = true;
		Transform.localPosition = _initialLocalPosition;
		Transform.localEulerAngles = _initialLocalRotation;
		Transform.localScale = _initialLocalScale;
		_flyingTimer.Reset(false);
		// Undoes the high angular drag that OnCollisionEnter sets.
		Rigidbody.angularDrag = 1f;
	}

	public virtual bool RemoveStone(Stone stone)
	{
		// A single stone always agrees to removal; StoneGroup overrides this.
		return true;
	}

	[ContextMenu("Strike It")]
	public virtual void StrikeIt(ToolType tooltype, float forceFactor, float torqueFactor)
	{
		// x lies in [-0.5, 0] and y in [-0.25, 0.25] before normalizing. For example, random
		// values 0.4 and 0.9 give (-0.2, 0.2, 0), normalized to about (-0.71, 0.71, 0).
		Vector3 normTorque = new Vector3(Random.value / -2f, (-0.5f + Random.value) / 2f, 0f).normalized;
		StrikeIt (tooltype, forceFactor * FlightDirection, torqueFactor * normTorque);
	}
	
	public virtual void StrikeIt(ToolType tooltype, Vector3 normalizedForce, Vector3 normalizedTorque)
	{
		float torqueMultiplier = 1f;
		float forceMultiplier = 1f;

		// Pick and PowerDrill share one setting. Any tool not listed gets the weakest push: for
		// example, a mass-2 stone with a unit force gets an impulse of 2 × 4 = 8 from Explosive,
		// or 2 × 0.5 = 1 from the default case.
		switch (tooltype) {
			case ToolType.Pick:
			case ToolType.PowerDrill:
				forceMultiplier = 1.25f;
				torqueMultiplier = 0.5f;
				break;
			case ToolType.Explosive:
				forceMultiplier = 4.0f;
				torqueMultiplier = 1f;
				break;
			case ToolType.ProgressBoost:
				forceMultiplier = 2.5f;
				torqueMultiplier = 1f;
				break;
			default:
				forceMultiplier = 0.5f;
				torqueMultiplier = 0.25f;
				break;
		}		
		
		// Physics must be enabled before impulses are added, or they would have no effect.
		IsKinematic = false;
	
		// Zero vectors skip the impulse, which lets a caller just release the stone to physics.
		if (normalizedForce != Vector3.zero) {
			normalizedForce *= Rigidbody.mass * forceMultiplier;
			// Vertical jitter in [-0.25, 0.25] is added after scaling, so it is not multiplied by
			// mass.
			normalizedForce += new Vector3(0f, (-0.5f + Random.value) / 2f, 0f);
			Rigidbody.AddForce(normalizedForce, ForceMode.Impulse);
		}
		if (normalizedTorque != Vector3.zero) {
			normalizedTorque *= Rigidbody.mass * torqueMultiplier;
			Rigidbody.AddTorque(normalizedTorque, ForceMode.Impulse);
		}
		
		StrikeCrystal();
		
		// Starts the flight countdown that Update runs down.
		_flyingTimer.Start(false);
	}

	public void AddCrystal(Crystal crystal)
	{
		// The crystal is placed at the stone's current center and flies off only when
		// StrikeCrystal runs.
		crystal.Transform.position = GlobalCenter;
		_crystal = crystal;
	}

	public virtual void StrikeCrystal()
	{
		if (_crystal != null) {
			_crystal.StrikeIt();
			_crystal = null;
		}
	}

	protected virtual void OnCollisionEnter (Collision collision)
	{
		// For example, 3.2 s left becomes 1 s, while 0.6 s left stays 0.6 s.
		if (_flyingTimer.TimeLeft > LifetimeAfterCollision) {
			_flyingTimer.TimeLeft = LifetimeAfterCollision;
		}

		Rigidbody.angularDrag = 100f;

		// Sound uses the contact transform's position, the impact speed and this stone's mass.
		AudioManager.Instance.PlayStoneSound(collision.transform.position, collision.relativeVelocity.magnitude, Rigidbody.mass);
	}

	protected virtual void OnTriggerEnter (Collider other)
	{
		// Any trigger contact while active releases physics and then hides the stone.
		if (IsActive) {
			IsKinematic = false;
			IsActive = false;
		}
	}

	protected virtual void OnTriggerStay (Collider other)
	{
		// Repeating the enter logic deactivates a stone that starts inside a trigger; once
		// inactive it does nothing more.
		OnTriggerEnter(other);
	}

	[ContextMenu("Calculate mass for stone")]
	public virtual void CalculateMass()
	{
		float density = 0.1f;
		Bounds bounds = GetBounds();

		// Half of the bounding box volume times density 0.1. For example, a 2×2×2 box gives a
		// volume of 4 and a mass of 0.4.
		float volume = bounds.size.x * bounds.size.y * bounds.size.z * 0.5f;
		float mass = volume * density;

		Rigidbody.mass = mass;
	}

	[ContextMenu("Assume Bounds")]
	public virtual void AssumeBounds()
	{
		Vector3 position = Transform.position;
		Quaternion rotation = Transform.rotation;
		Vector3 localScale = Transform.localScale;

		// The pose is zeroed so world-space bounds from the renderer or collider line up with the
		// stone's local space; it is restored afterwards.
		Transform.position = Vector3.zero;
		Transform.rotation = Quaternion.identity;
		Transform.localScale = Vector3.one;

		Bounds bounds = GetBounds();

		float borderRadius = 4.5f;

		if (Collider != null) {
			Vector3 newCenter = bounds.center;
			// Sphere radius is 40% of the bounds' half-diagonal.
			float newRadius = bounds.extents.magnitude * 0.4f;

			float currentCenterMagnitude = newCenter.magnitude;
			// Keeps the sphere inside radius 4.5 from the origin. For example, center length 4
			// with radius 1 moves the center to length 3.5.
			if (newRadius + currentCenterMagnitude > borderRadius) {
				newCenter.Normalize();
				newCenter *= borderRadius - newRadius;
			}

			Collider.center = newCenter;
			Collider.radius = newRadius;
		}

		Transform.position = position;
		Transform.rotation = rotation;
		Transform.localScale = localScale;

		Rigidbody.drag = 0.05f;
	}

	protected virtual Bounds GetBounds()
	{
		// Prefers the mesh's local bounds, then the renderer's world bounds, then the collider's
		// bounds.
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter != null) {
			return filter.sharedMesh.bounds;
		}
		MeshRenderer renderer = GetComponent<MeshRenderer>();
		if (renderer != null) {
			return renderer.bounds;
		}
		return Collider.bounds;
	}
}
