/*
 * Hands out pooled Vectrosity line objects with one of three materials and takes them back for
 * reuse. The pool is created on first access through LinePool, with InstantiateLine creating new
 * disabled lines and TerminatePoolLine disabling returned ones and parenting them under the
 * dispenser. Each Give method sets the line's material and enables it. Awake points Vectrosity's
 * 3D camera at the VR camera.
 */
using UnityEngine;
using Vectrosity;
using Lorrerel.Engine.Generic;

public class VectrosityLineDispenser : SingletonScene<VectrosityLineDispenser> 
{
    const string LineName = "VectrosityLine";
    const float LineWidth = 2f;
    public Material StandardLineMaterial;
    public Material ZIgnoreLineMaterial;
    public Material WhiteShineThroughLine;

    /// <summary>
    /// Created lazily by LinePool, not in Awake.
    /// </summary>
    GenericPool<VectrosityLine> _linePool;
    protected GenericPool<VectrosityLine> LinePool
    {
        get
        {
            if (_linePool == null)
            {
                // The three callbacks create, initialise and return lines; 10 is passed through to
                // GenericPool.
                _linePool = new GenericPool<VectrosityLine>(InstantiateLine, InitPoolLine, TerminatePoolLine, 10);
            }
            return _linePool;
        }
    }

    #region Constructor
    public VectrosityLineDispenser() : base()
    {

    }
    #endregion

    public override void Awake()
    {
        base.Awake();
        // Uses the VR camera lookup, which falls back to Camera.main when no Cardboard camera
        // exists.
        VectorLine.SetCamera3D(VRCameraSingleton.GetVRCamera());
    }

    protected VectrosityLine InstantiateLine()
    {
        GameObject go = new GameObject();
        go.name = LineName;
        VectrosityLine newLine = go.AddComponent<VectrosityLine>();
        newLine.LineWidth = LineWidth;
        // New lines start disabled; a Give method enables them.
        newLine.enabled = false;
        return newLine;
    }

    protected void InitPoolLine(VectrosityLine line)
    {
    }

    protected void TerminatePoolLine(VectrosityLine line)
    {
        line.enabled = false;
        // Returned lines are parked under the dispenser's transform.
        line.transform.parent = this.transform;
    }

    public VectrosityLine GiveStandardLine()
    {
        VectrosityLine resultLine = LinePool.Give(true);
        resultLine.LineMaterial = StandardLineMaterial;
        resultLine.enabled = true;
        return resultLine;
    }

    public VectrosityLine GiveZIgnoreLine()
    {
        VectrosityLine resultLine = LinePool.Give(true);
        resultLine.LineMaterial = ZIgnoreLineMaterial;
        resultLine.enabled = true;
        return resultLine;
    }

    public VectrosityLine GiveWhiteShineThroughLine()
    {
        VectrosityLine resultLine = LinePool.Give(true);
        resultLine.LineMaterial = WhiteShineThroughLine;
        resultLine.enabled = true;
        return resultLine;
    }

    public void TakeBackLine(VectrosityLine line)
    {
        LinePool.TakeBack(line);
    }
}
