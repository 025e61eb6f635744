/*
 * Spreads Draw3D calls for many lines over eight frames. Each instance takes a slot from a shared
 * counter and redraws only when frameCount modulo 8 equals its slot.
 */
using UnityEngine;
using Vectrosity;

public class VectorLineDrawOnlyVisible : MonoBehaviour
{
    public VectorLine vectorLine;

    private static int NumberOfSharedLines=0;
    private int MyDrawIndex; 

    private static int DrawEvery = 8;
    private bool draw = true;
    private void Start()
    {
        
        // The ninth instance gets 8 % 8 = 0 and shares a slot with the first.
        MyDrawIndex = (NumberOfSharedLines ++) % DrawEvery;  
    }

    private void OnDestroy()
    {
        vectorLine = null;
        NumberOfSharedLines--;
    }

    private void Update()
    {
        if (draw)
        {
            if (vectorLine != null && Time.frameCount % DrawEvery == MyDrawIndex)
            {
                vectorLine.Draw3D();
            }
        }
    }
}
