/*
 * Builds the line lazily on first access, usually from OnEnable, and OnEnable/OnDisable then
 * switch it on and off. Alpha is stored as a byte.
 */
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;

/// <summary>
/// Draws a line through its PoiTransform children, YLineOffset above them, while enabled; its alpha fades.
/// VectorLineDrawOnlyVisible on the line's object redraws it.
/// </summary>
public class PathToVectorLine : MonoBehaviour
{
    public float YLineOffset;

    private const float LineWidth = 4f;

    private VectorLine _line;

    protected VectorLine Line
    {
        get
        {
            if (_line == null)
            {
                List<Vector3> points = new List<Vector3>();
                foreach (PoiTransform poi in GetComponentsInChildren<PoiTransform>())
                {
                    points.Add(poi.transform.position + Vector3.up * YLineOffset);
                }
                _line = new VectorLine(name, points, LineWidth, LineType.Continuous);
                // Matches the component's enabled state when the line is first built outside
                // OnEnable.
                _line.active = enabled;
                _line.rectTransform.SetParent(transform);
                _line.rectTransform.gameObject.AddComponent<VectorLineDrawOnlyVisible>().vectorLine = _line;
            }
            return _line;
        }
    }

    private void OnEnable()
    {
        Line.active = true;
    }

    private void OnDisable()
    {
        Line.active = false;
    }

    public void FadeLineAlpha(float alpha)
    {
        Color32 color = Line.color;
        // FadeLineAlpha(0.5) stores 128, so GetLineAlpha then returns about 0.502, not exactly
        // 0.5.
        color.a = (byte)Mathf.RoundToInt(Mathf.Clamp01(alpha) * 255f);
        Line.color = color;
    }

    public float GetLineAlpha()
    {
        return Line.color.a / 255f;
    }
}
