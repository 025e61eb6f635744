/*
 * Moves this object to the VR camera root's position every frame and keeps its own height unless
 * CopyY is set. Rotation is not copied.
 */
using UnityEngine;

public class VRCameraTransformCopy : MonoBehaviour
{
    public bool CopyY;

    private Transform _vrCameraTransform;

    // Use this for initialization
    protected virtual void Awake()
    {
        // Init runs in both Awake and Start, so a camera root not found in Awake is looked up
        // again in Start. Once the root is found, Update syncs the position at once.
        Init();
    }

    protected virtual void Start()
    {
        Init();
    }

    protected virtual void Init()
    {
        if (_vrCameraTransform == null)
        {
            _vrCameraTransform = VRCameraSingleton.GetVRCameraRootTransform();
            if (_vrCameraTransform != null)
            {
                Update();
            }
        }
    }

    // Update is called once per frame
    protected virtual void Update()
    {
        if (_vrCameraTransform != null)
        {
            Vector3 newPos = _vrCameraTransform.position;
            if (!CopyY)
            {
                newPos.y = transform.position.y;
            }
            transform.position = newPos;
        }
    }
}
