/*
 * Draws a DOTweenPath's waypoints in the editor as green segments between each consecutive pair.
 * The segments are raised by the linked line's YLineOffset when a line is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DOTweenPathGizmo : MonoBehaviour
{
    public DG.Tweening.DOTweenPath path;
    public PathToVectorLine line;

    public virtual void OnDrawGizmos()
    {
        if (path != null)
        {
            Vector3[] toRead = path.wps.ToArray();
            Vector3[] waypoints = new Vector3[toRead.Length];
            toRead.CopyTo(waypoints, 0);

            Vector3 lineOffset=Vector3.zero;
            if (line != null)
            {
                lineOffset = new Vector3(0, line.YLineOffset, 0);
            }
            
            Gizmos.color = Color.green;
            if (waypoints != null)
            {
                // With n waypoints, n - 1 segments are drawn, so fewer than two waypoints draw
                // nothing.
                for (int i = 0; i < waypoints.Length - 1; i++)
                {
                    Gizmos.DrawLine(waypoints[i]+lineOffset, waypoints[i + 1]+lineOffset);
                }
            }
            
        }
    }
}
