/*
 * Turns this object to follow the main camera's rotation, one axis at a time. When the component
 * is enabled it snaps straight to the target angles, then on every physics step it eases toward
 * them with SmoothDampAngle. For each axis, AlignOn chooses whether the axis follows the camera or
 * keeps its own angle. AlignToCam chooses whether the camera's angle is used as it is or negated.
 */
using UnityEngine;

public class SmoothCameraAlignement : MonoBehaviour {

    /// <summary>
    /// This is the smooth time passed to SmoothDampAngle, so a larger value takes longer to catch
    /// up.
    /// </summary>
    [Range(0,2)]
    [Header("Smaller Smoothness means faster reaction")]
    public float Smoothness = 0.75f;

    public bool AlignOnX = true;
    public bool AlignOnY = true;
    public bool AlignOnZ = true;

    public bool AlignToCamX = true;
    public bool AlignToCamY = true;
    public bool AlignToCamZ = true;

    /// <summary>
    /// SmoothDampAngle updates these between FixedUpdate calls, one per axis so the axes damp
    /// independently.
    /// </summary>
    private float currentVeloX;
    private float currentVeloY;
    private float currentVeloZ;

    private float tempX;
    private float tempY;
    private float tempZ;

    void OnEnable()
    {
        InstantAlign();
    }

    void FixedUpdate()
    {
        SmoothAlign();
    }

    void InstantAlign()
    {
        if (AlignOnX || AlignOnY || AlignOnZ)
        {
            if (AlignOnX)
            {
                // Negating mirrors the angle: a camera x of 30 gives -30, which eulerAngles reads
                // back as 330.
                tempX = Camera.main.transform.eulerAngles.x * (AlignToCamX ? 1 : -1);
            }

            else
            {
                tempX = transform.eulerAngles.x;
            }

            if (AlignOnY)
            {
                tempY = Camera.main.transform.eulerAngles.y * (AlignToCamY ? 1 : -1);
            }

            else
            {
                tempY = transform.eulerAngles.y;
            }

            if (AlignOnZ)
            {

                tempZ = Camera.main.transform.eulerAngles.z * (AlignToCamZ ? 1 : -1);
            }

            else
            {
                tempZ = transform.eulerAngles.z;
            }


            // An axis that is not aligned is written back with its current angle, so it stays
            // unchanged.
            transform.eulerAngles = new Vector3(tempX, tempY, tempZ);
        }
    }

    void SmoothAlign()
    {
        if(AlignOnX || AlignOnY || AlignOnZ)
        {
            if (AlignOnX)
            {
                // SmoothDampAngle takes the shortest way around, so going from 350 to 10 turns 20
                // degrees, not 340.
                tempX = Mathf.SmoothDampAngle(transform.eulerAngles.x, Camera.main.transform.eulerAngles.x * (AlignToCamX ? 1 : -1), ref currentVeloX, Smoothness);
            }

            else
            {
                tempX = transform.eulerAngles.x;
            }

            if (AlignOnY)
            {
                tempY = Mathf.SmoothDampAngle(transform.eulerAngles.y, Camera.main.transform.eulerAngles.y * (AlignToCamY ? 1 : -1), ref currentVeloY, Smoothness);
            }

            else
            {
                tempY = transform.eulerAngles.y;
            }

            if (AlignOnZ)
            {

                tempZ = Mathf.SmoothDampAngle(transform.eulerAngles.z, Camera.main.transform.eulerAngles.z * (AlignToCamZ ? 1 : -1), ref currentVeloZ, Smoothness);
            }

            else
            {
                tempZ = transform.eulerAngles.z;
            }


            transform.eulerAngles = new Vector3(tempX, tempY, tempZ);
        }
    }

}
