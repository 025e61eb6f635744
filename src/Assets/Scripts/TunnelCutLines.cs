/*
 * On the first Update, draws vertical lines from sample points along the sibling PathProgression's
 * first path line up to the surface above them on the "RayCastTest" layer. A temporary VectorLine
 * is built from the path points only to sample positions along it, and it is destroyed afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using Vectrosity;

[RequireComponent(typeof(PathProgression))]
public class TunnelCutLines : MonoBehaviour {

    private PathProgression PathScript;

    public Material LineMaterial;
    public Color LineColor;

    private bool generated = false;

    // Use this for initialization
    void Start () {

        PathScript = GetComponent<PathProgression>();
    }
	
	// Update is called once per frame
	void Update () {

        if(!generated)
        {
            generated = true;

            List<Vector3> tmpLinePoints = new List<Vector3>(PathScript.PathLines[0].points3);
            VectorLine myTmpLine = new VectorLine("Tmp", tmpLinePoints, 1.0f);

            int myLayer = LayerMask.NameToLayer("RayCastTest");
            int layerMask = 1 << myLayer;

            Debug.Log("layermask: " + layerMask);

            // How many chunks you want to split your path into (e.g. 20 chunks)
            float numIntervals = 100;
            
            // here we loop through all those chunks
            for (int i = 0; i < numIntervals; i++)
            {
                List<Vector3> tmpLinePoints2 = new List<Vector3>();

                // Samples at fractions 0, 0.01 … 0.99 of the path; the end point at 1.0 is not
                // sampled.
                Vector3 myPoint = myTmpLine.GetPoint3D01( i / numIntervals);
                RaycastHit hit;



                // Casts down 100 units from 50 units above the point, so it reaches surfaces
                // between 50 above and 50 below it; only hits above the point produce a line.
                if (Physics.Raycast(new Vector3(myPoint.x, myPoint.y + 50, myPoint.z), -Vector3.up, out hit, 100.0f, layerMask))
                {
                    Vector3 hitPoint = hit.point;

                    if (hitPoint.y > myPoint.y)
                    {

                        tmpLinePoints2.Add(myPoint);
                        tmpLinePoints2.Add(hitPoint);

                        VectorLine myLine = new VectorLine("brararixschnitt " + i, tmpLinePoints2, 10.0f);
                        myLine.layer = this.gameObject.layer;
                        myLine.color = LineColor;
                        // The material ends up as LineMaterial, since that assignment comes later.
                        myLine.material = PathScript.PathTunnelMaterial;
                        myLine.lineWidth = PathScript.LineWidth / 2;
                        myLine.material = LineMaterial;
                        myLine.Draw3DAuto();
                    }
                }


            }
            Destroy(myTmpLine.rectTransform.gameObject);
        }
    }
}
