/*
 * Runs a timed sequence of views that drives the path animations. StartRaceProgress launches the
 * ProgressViews coroutine. The coroutine sets each path's direction and waits StartDelaySeconds.
 * Then, for each view in turn, it restarts the active paths at that view's PathMins and waits
 * ViewMins divided by AnimationMultiplier. While it runs, FixedUpdate accumulates both real time
 * and scaled virtual minutes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class VRPathProgressionDirector : MonoBehaviour
{
    [Header("Reference Camera, if not set Camera.main is used")]
    public Transform PlayerHead;

    public bool StartReversed = false;

    public PathProgression[] Paths;

    [Header("1 Realtime sec / AnimationMultiplier = 60 Path seconds")]
    public float AnimationMultiplier = 1;

    public ProgressionView[] Views;

    [Header("Paths to animate")]
    public float StartDelaySeconds = 3f;

    public float AnimatedVirtualMinutes = 0f;
    public float AnimatedRealtime = 0f;
    public bool IsAnimating = false;
    /// <summary>
    /// Covers the start delay, before IsAnimating is set, so a second StartRaceProgress call during
    /// that wait does not launch a second coroutine.
    /// </summary>
    private bool _starting = false;



    private void Awake()
    {

    }

    public void StartRaceProgress()
    {
        if (!IsAnimating && !_starting)
        {
            _starting = true;
            StartCoroutine(ProgressViews());
        }
    }

    private void FixedUpdate()
    {
        if (IsAnimating)
        {
            AnimatedRealtime += Time.fixedDeltaTime;
            // Example: with AnimationMultiplier 2 and a 0.02 s fixed step, each step adds 0.02 to
            // AnimatedRealtime and 0.04 to AnimatedVirtualMinutes.
            AnimatedVirtualMinutes += Time.fixedDeltaTime * AnimationMultiplier;
        }
    }

    private IEnumerator ProgressViews()
    {

        for (var i = 0; i < Paths.Length; i++)
        {
            Paths[i].ReverseDirection = StartReversed;
        }

        yield return new WaitForSeconds(StartDelaySeconds);
        _starting = false;
        IsAnimating = true;
        foreach (var item in Views)
        {
            SetPathsProgression(item.PathMins);
            // Example: ViewMins 6 with AnimationMultiplier 2 holds this view for 3 real seconds
            // before the next view restarts the paths.
            yield return new WaitForSeconds(item.ViewMins / AnimationMultiplier);
        }

        IsAnimating = false;
    }



    private void SetPathsProgression(float startMinutes)
    {

        foreach (var pathprog in Paths)
        {
            // Null entries and disabled components are skipped, so only live paths are restarted.
            if (pathprog != null && pathprog.isActiveAndEnabled)
            {
                pathprog.StartAnimation(startMinutes, AnimationMultiplier);
            }
        }
    }

    private void TeleportToTransform(ProgressionView newView)
    {
        PlayerHead.position = newView.PointOfView.position;
        PlayerHead.rotation = newView.PointOfView.rotation;
        // Called after the pose is copied, so head tracking is recentred on the new viewpoint.
        Cardboard.SDK.Recenter();
    }


    public void OnDrawGizmosSelected()
    {
        // Only children that carry a ViewPoint draw their gizmos, through this selection.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            if (this.transform.GetChild(i).GetComponent<ViewPoint>() != null)
                this.transform.GetChild(i).GetComponent<ViewPoint>().OnDrawGizmosSelected();
        }
    }
}

[Serializable]
public class ProgressionView
{
    public Transform PointOfView;
    public float ViewMins;
    public float PathMins;
}
