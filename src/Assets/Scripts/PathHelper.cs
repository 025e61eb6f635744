/*
 * Converts between a DOTweenPath's waypoint positions on this object and child GameObjects that
 * carry TransformTag. CreateTransformWaypoints adds one tagged child per path waypoint, and
 * RemoveTransformWaypoints deletes every direct child with that tag. The Get methods read tagged
 * direct children back as transforms or as world positions, in sibling order.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class PathHelper : MonoBehaviour
{
    public string TransformTag = "TransformWaypoint";

    public void RemoveTransformWaypoints()
    {
        DOTweenPath path = GetComponent<DOTweenPath>();
        if (path != null)
        {
            // Children are collected first because DestroyImmediate removes them at once, which
            // would shift the indices and skip children if done inside the loop.
            List<Transform> waypoints = new List<Transform>();
            for (int i = 0; i < path.transform.childCount; i++)
            {
                if (path.transform.GetChild(i).gameObject.CompareTag(TransformTag))
                {
                    waypoints.Add(path.transform.GetChild(i));
                }
            }
            foreach (var item in waypoints)
            {
                DestroyImmediate(item.gameObject);
            }
        }
    }

    public void CreateTransformWaypoints()
    {
        DOTweenPath path = GetComponent<DOTweenPath>();
        if (path != null)
        {
            GameObject go;
            int index = 0;
            foreach (var wp in path.wps)
            {
                // Names count from 1, so the first path waypoint becomes Waypoint_Transform_1.
                go = new GameObject("Waypoint_Transform_" + (index + 1));
                // Unity throws when assigning a tag that is not defined in the project, so
                // TransformTag must exist there.
                go.tag = TransformTag;
                go.transform.position = wp;
                go.transform.parent = path.transform;
                index++;
            }
        }
    }

    public List<Transform> GetTransformWaypoints(string tagAsString)
    {
        List<Transform> waypoints = new List<Transform>();
        // Only direct children are checked, so tagged grandchildren are missed, and with no match
        // the list comes back empty.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.CompareTag(tagAsString))
            {
                waypoints.Add(transform.GetChild(i));
            }
        }
        return waypoints;
    }

    public List<Vector3> GetVector3Waypoints(string tagAsString)
    {
        var list = GetTransformWaypoints(tagAsString);
        List<Vector3> waypoints = new List<Vector3>(list.Count);

        for (int i = 0; i < list.Count; i++)
        {
            waypoints.Add(list[i].position);
        }
        return waypoints;
    }

    public void UpdateTransformWaypoints()
    {
    }

    public void UpdatePathWaypoints()
    {
    }

    public void AddPoiToWaypoints()
    {
    }

    public void MoveThisToFirstPoint()
    {
    }
}
