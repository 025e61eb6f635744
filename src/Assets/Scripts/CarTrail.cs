/*
 * Fits a spline through the positions of this object's PoiTransform children and has it drawn
 * automatically in 3D. Awake builds the line once, and each Update then moves the optional Vehicle
 * along it at a fixed fraction per second, wrapping back to the start.
 */
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;

public class CarTrail : MonoBehaviour {
    public Camera LineCamera;
    public Texture2D Texture;
    public int Segments = 250;
    public int LineWidth = 1;
    
    public Color LineColor;
    public bool Loop;
    public float HeightOffset = 2;

    public Transform Vehicle;

    VectorLine line;

    /// <summary>
    /// Fraction of the spline covered per second: at 0.05 one full pass takes 20 seconds.
    /// </summary>
    float speed = 0.05f;
    float dist = 0;

    // Create a line through some game objects positions
    void Awake () {
        var points = GetComponentsInChildren<PoiTransform>();
        if (LineCamera != null)
        {
            VectorLine.SetCamera3D(LineCamera);
        }


        List<Vector3> list = new List<Vector3>();
        foreach (var poi in points)
        {
            Vector3 point = poi.gameObject.transform.position;
            // Raising every point by HeightOffset keeps the trail that far above each marker.
            point.y += HeightOffset;
            list.Add(point);
        }

        // The width is LineWidth percent of the screen width, so LineWidth 1 on a 1920 pixel
        // screen gives 19.2 pixels.
        line = new VectorLine("Trail", new List<Vector3>(Segments + 1), Texture, LineWidth * 0.01f * Screen.width, LineType.Continuous);
        line.MakeSpline(list.ToArray(), Segments, Loop);
        line.color = LineColor;
        line.Draw3DAuto();
    }

    void Start () {

    }

    void Update () {
        dist += Time.deltaTime * speed;
        if (dist > 1.0) dist = 0;
        if (Vehicle != null)
        {
            Vehicle.position = line.GetPoint3D01(dist);
            // Aiming at the point 0.02 further along makes the vehicle face its direction of
            // travel.
            Vehicle.LookAt(line.GetPoint3D01(dist+0.02f));
        }

    }
}
