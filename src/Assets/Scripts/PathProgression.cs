/*
 * Builds both lines lazily on the first read of PathLines, from the children's positions at that
 * moment. StartAnimation sets the clock and switches on the per-frame advance in Update. Each step
 * goes through UpdateProgress, which turns the minutes into Progress via ProgressAt and rebuilds
 * the covered line from points sampled along the whole route.
 */
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;

/// <summary>
/// A route through its PoiTransform children: PathLines[0] draws the whole route, PathLines[1] the part covered so far.
/// Once started it runs through virtual minutes; Progress (0 to 1) follows the ProgressTimes table (ReverseDirection: from the route's end).
/// </summary>
public class PathProgression : MonoBehaviour
{
    public PathProgressTime[] ProgressTimes = new PathProgressTime[0];
    public bool ReverseDirection;
    public Material PathTunnelMaterial;
    public float LineWidth = 4f;

    private VectorLine[] _pathLines;
    private bool _animating;
    private float _minutes;
    private float _multiplier = 1f;

    public float Progress { get; private set; }

    public VectorLine[] PathLines
    {
        get
        {
            if (_pathLines == null)
            {
                List<Vector3> points = new List<Vector3>();
                foreach (PoiTransform poi in GetComponentsInChildren<PoiTransform>())
                {
                    points.Add(poi.transform.position);
                }
                VectorLine path = new VectorLine(name, points, LineWidth, LineType.Continuous);
                path.material = PathTunnelMaterial;
                VectorLine progress = new VectorLine(name + " progress", new List<Vector3>(), LineWidth, LineType.Continuous);
                progress.material = PathTunnelMaterial;
                _pathLines = new VectorLine[] { path, progress };
                path.rectTransform.SetParent(transform);
                progress.rectTransform.SetParent(transform);
                // Only the full route is drawn here; the progress line is filled and drawn by
                // UpdateProgress.
                path.Draw3D();
            }
            return _pathLines;
        }
    }

    /// <summary>
    /// Runs from startMinutes on, multiplier virtual minutes per second.
    /// </summary>
    public void StartAnimation(float startMinutes, float multiplier)
    {
        _minutes = startMinutes;
        _multiplier = multiplier;
        _animating = true;
        UpdateProgress();
    }

    private void Update()
    {
        if (_animating)
        {
            // With multiplier 2, one real second adds two virtual minutes.
            _minutes += Time.deltaTime * _multiplier;
            UpdateProgress();
        }
    }

    private void UpdateProgress()
    {
        Progress = ProgressAt(_minutes);
        List<Vector3> route = PathLines[0].points3;
        List<Vector3> covered = PathLines[1].points3;
        covered.Clear();
        // With fewer than two route points the covered line stays empty.
        if (route.Count > 1)
        {
            VectorLine path = PathLines[0];
            // In reverse, Progress 0.3 covers the span from 0.7 to 1 of the route, so the covered
            // part grows back from the route's end.
            float from = ReverseDirection ? 1f - Progress : 0f;
            float to = ReverseDirection ? 1f : Progress;
            // Takes 21 evenly spaced samples (i/20) between the two route fractions.
            for (int i = 0; i <= 20; i++)
            {
                covered.Add(path.GetPoint3D01(Mathf.Lerp(from, to, i / 20f)));
            }
        }
        PathLines[1].Draw3D();
        // Advancing stops only once the table yields 1; if no entry reaches 1, Update keeps
        // running.
        if (Progress >= 1f)
        {
            _animating = false;
        }
    }

    /// <summary>
    /// The progress at a time, between the table's entries.
    /// </summary>
    private float ProgressAt(float minutes)
    {
        // The table must be ascending by Mins. With (0 min, 0) and (10 min, 0.5), at 5 minutes the
        // first row sets 0 and the second gives Lerp(0, 0.5, 5/10) = 0.25. Before the first row
        // the result is 0, and past the last row it is the last row's Progress.
        float progress = 0f;
        int lastMins = int.MinValue;
        foreach (PathProgressTime time in ProgressTimes)
        {
            if (minutes >= time.Mins)
            {
                progress = time.Progress;
                lastMins = time.Mins;
            }
            else
            {
                if (lastMins != int.MinValue)
                {
                    progress = Mathf.Lerp(progress, time.Progress, (minutes - lastMins) / (time.Mins - lastMins));
                }
                break;
            }
        }
        return Mathf.Clamp01(progress);
    }
}
