using UnityEngine;


public class IntroLoopCameraLookat : MonoBehaviour
{

    public Transform looktarget;

    

    // Update is called once per frame
    void LateUpdate()
    {
        // Runs in LateUpdate, so it aims at the target after it has moved this frame.
        transform.LookAt(looktarget, Vector3.up);
    }
}
