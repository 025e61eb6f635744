/*
 * On Start, each enabled group (emission, start lifetime, start speed, gravity) gets an iTween
 * value tween from its From value to its To value over its own transition time, all using the one
 * Easing setting. Each tween update calls the named Change method with the current value, and that
 * method writes the value into the ParticleSystem on this GameObject. PartSys must be assigned
 * before the first callback, so Start fetches it before any tween is started.
 */
using UnityEngine;

public class ParticleTransition : MonoBehaviour 
{	
	public iTween.EaseType Easing;
	
	[Header("Change EmissionRate over Time")]
	public bool EmissionChange;
	[Range(0,30)] 		public float EmissionTransitionTime;
	[Range(0,100)] 		public float EmissionFrom;
	[Range(0,100)] 		public float EmissionTo;
	
	[Header("Change StartLifeTime over Time")]
	public bool LifeTimeChange;
	[Range(0,30)] 		public float LifeTimeTransitionTime;
	[Range(0,10)] 		public float LifeTimeFrom;
	[Range(0,10)] 		public float LifeTimeTo;
	
	[Header("Change Speed over Time")]
	public bool SpeedChange;
	[Range(0,30)] 		public float SpeedTransitionTime;
	[Range(0,10)] 		public float SpeedFrom;
	[Range(0,10)] 		public float SpeedTo;
	
	[Header("Change Gravity over Time")]
	public bool GravityChange;
	[Range(0,30)] 		public float GravityTransitionTime;
	[Range(0,10)] 		public float GravityFrom;
	[Range(0,10)] 		public float GravityTo;
	
	
	//we need it for property holting
	private ParticleSystem PartSys;
	/// <summary>
	/// Reused on every emission update; only constantMax is rewritten, so the curve keeps whatever
	/// other settings it was constructed with.
	/// </summary>
	private ParticleSystem.MinMaxCurve   _TempMinMaxEmission =  new ParticleSystem.MinMaxCurve ();
	
	// Use this for initialization
	void Start () 
	{
		// Fetched before the tweens start so the Change callbacks never run without a
		// ParticleSystem reference.
		PartSys = GetComponent<ParticleSystem>();

		if (EmissionChange) {
			// The string must match one of the Change methods below exactly, because iTween looks
			// up the update callback by this name.
			TransitionValue(0, EmissionTransitionTime, EmissionFrom, EmissionTo, Easing, "ChangeEmission");}

		if (LifeTimeChange) {
			TransitionValue(0, LifeTimeTransitionTime, LifeTimeFrom, LifeTimeTo, Easing, "ChangeLifeTime");}
		
		if (SpeedChange) {
			TransitionValue(0, SpeedTransitionTime, SpeedFrom, SpeedTo, Easing, "ChangeSpeed");}
		
		if (GravityChange) {
			TransitionValue(0, GravityTransitionTime, GravityFrom, GravityTo, Easing, "ChangeGravity");}
	}
	
	//these are only the functions, used by the itween action
	void ChangeSpeed(float newValue) {
		PartSys.startSpeed = newValue;
	}
	
	void ChangeLifeTime(float newValue) {
		PartSys.startLifetime = newValue;
	}
	
	void ChangeGravity(float newValue) {
		PartSys.gravityModifier = newValue;
	}
	
	void ChangeEmission(float newValue) {
		// The emission module is a struct view onto the system, so assigning its rate through the
		// local copy still updates the particle system.
		_TempMinMaxEmission.constantMax = newValue;
		ParticleSystem.EmissionModule em = PartSys.emission;
		em.rate = _TempMinMaxEmission;
	}
	
	protected virtual void TransitionValue(float delay, float time, float from, float to, iTween.EaseType easeType, string OnUpdateMethod)
	{
		// Delay is always 0 from Start, so every tween begins at once and the groups run in
		// parallel, each with its own duration.
		iTween.ValueTo(gameObject, iTween.Hash("from", from, "to", to, "delay", delay, "time", time, "easetype", easeType, "onupdate", OnUpdateMethod));
	}
}
