/*
 * Wraps a two-point Vectrosity line whose start and end can be set or tweened. Line builds the
 * VectorLine lazily on first use and parents it under this object, and its active flag follows
 * enable and disable. Point setters write to LinePoints only while the line is active, and
 * OnEnable copies stored points in. DrawLine must be called for changes to render.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using Vectrosity;

public class VectrosityLine : MonoBehaviour {

	private const string LineName = "VectrosityLine";

	public Texture2D InitLineTexture;
	public Material InitLineMaterial;
	public float InitLineWidth = 1.0f;
	public Color InitLineColor = Color.white;

	private VectorLine _line;
	private List<Vector3> _linePoints;

	protected Vector3 _startPoint=Vector3.zero;
	protected Vector3 _endPoint=Vector3.zero;

	/// <summary>
	/// The first access draws once, turns off shadows, reflection probes and light probes on the
	/// mesh renderer, and takes this object's layer. The line is active only if this component is
	/// enabled at that moment.
	/// </summary>
	protected VectorLine Line {
		get {
			if (_line == null) {
				_line = new VectorLine(LineName, LinePoints, ScreenLineWidth2LineWidth(InitLineWidth), LineType.Discrete);
				if (InitLineMaterial != null) {
					_line.material = InitLineMaterial;
				}
				_line.color = InitLineColor;
				_line.active = this.enabled;
                _line.Draw3D();

                _line.rectTransform.SetParent(this.transform);	//attach line to object that created it for easy cleanup later
                _line.layer = this.gameObject.layer;

                MeshRenderer mr = _line.rectTransform.gameObject.GetComponent<MeshRenderer>();
                mr.shadowCastingMode = ShadowCastingMode.Off;
                mr.receiveShadows = false;
                mr.reflectionProbeUsage = ReflectionProbeUsage.Off;
                mr.useLightProbes = false;
            }
			return _line;
		}
	}

	protected List<Vector3> LinePoints {
		get {
			if (_linePoints == null) {
				// Holds two entries, start at index 0 and end at index 1, seeded from the current
				// fields.
				_linePoints = new List<Vector3>(2);
				_linePoints.Add(_startPoint);
				_linePoints.Add(_endPoint);
			}
			return _linePoints;
		}
	}

	public Vector3 StartPoint
	{
		get
		{
			return _startPoint;
		}
		set {
			// While the line is active, only a changed value is written. Vector3 != treats nearly
			// equal vectors as equal, so tiny moves are dropped. While hidden, only the field is
			// stored.
			if (this.IsVisible) {
				if (_startPoint != value) {
					_startPoint = value;
					LinePoints[0] = _startPoint;
				}
			} else {
				_startPoint = value;
			}
		}
	}

	public Vector3 EndPoint
	{
		get
		{
			return _endPoint;
		}
		set {
			if (this.IsVisible) {
				if (_endPoint != value) {
					_endPoint = value;
					LinePoints[1] = _endPoint;
				}
			} else {
				_endPoint = value;
			}
		}
	}

	public DG.Tweening.Tweener DOMoveStartPoint(Vector3 endValue, float duration, bool snapping = false)
	{
		// SetTarget(this) lets DOTween find or kill the tween by this component as its target.
		return DOTween.To(() => StartPoint, x => StartPoint = x, endValue, duration).SetOptions(snapping).SetTarget(this);
	}

	public DG.Tweening.Tweener DOMoveEndPoint(Vector3 endValue, float duration, bool snapping = false)
	{
		return DOTween.To(() => EndPoint, x => EndPoint = x, endValue, duration).SetOptions(snapping).SetTarget(this);
	}

	public float LineWidth
	{ 
		get
		{
			return LineWidth2ScreenLineWidth(Line.lineWidth); 
		}
		set
		{
			Line.lineWidth = ScreenLineWidth2LineWidth(value);
		}
	}

	public Color32 LineColor
	{ 
		get
		{
			return Line.color; 
		}
		set
		{
			Line.color = value;
		}
	}

	public Texture LineTexture
	{ 
		get
		{
			return Line.texture; 
		}
		set
		{
			Line.texture = value;
		}
	}

	public Material LineMaterial
	{ 
		get
		{
			return Line.material;
		}

		set
		{
			Line.material = value;
		}
	}

	/// <summary>
	/// Does nothing before the line exists or while it is inactive.
	/// </summary>
	public void DrawLine() {
		if (this.IsVisible) {
			_line.Draw3D();
		}
	}

	protected bool IsVisible {
		get {
			return _line != null && _line.active;
		}
	}

	protected void OnEnable() {
		VectorLine l = Line;
		l.active = true;
		// The self-assignments run the setters now that the line is active. The direct points3
		// writes then put the stored endpoints on the line's first and last points.
		this.StartPoint = this.StartPoint;
		this.EndPoint = this.EndPoint;

		l.points3[0] = this.StartPoint;
		l.points3[_line.points3.Count - 1] = this.EndPoint;
	}

	protected void OnDisable() {
		// Reading Line here builds the line if it does not exist yet, and then deactivates it.
		VectorLine l = Line;
		l.active = false;
	}

	/// <summary>
	/// Both width conversions return their input unchanged, so LineWidth reads and writes the raw
	/// line width.
	/// </summary>
	protected float LineWidth2ScreenLineWidth(float lineWidth) {
		return lineWidth;
	}

	protected float ScreenLineWidth2LineWidth(float screenLineWidth) {
		return screenLineWidth;
	}
}
