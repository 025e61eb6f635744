using UnityEngine;

public class ViewPoint : MonoBehaviour
{
    [ContextMenu("Camera: adopt this viewpoint")]
    public void SetCameraToThis()
    {
        // Needs a VRPathProgressionDirector in the scene; otherwise director is null here.
        var director = GameObject.FindObjectOfType<VRPathProgressionDirector>();
        director.PlayerHead.position = transform.position;
        director.PlayerHead.rotation = transform.rotation;
    }    
    
    public void OnDrawGizmosSelected()
    {

        //just use the main camera (you could probably reference a different camera or a public camera variable instead).
        Camera cam = Camera.main;
        //store the original gizmos color and matrix
        Matrix4x4 oldGizmosMatrix = Gizmos.matrix;
        Color oldGizmosColor = Gizmos.color;
        //change gizmos matrix and color
        Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireCube(Vector3.zero, Vector3.one*10);

        Gizmos.color = oldGizmosColor; //restore the gizmos color

        if (cam.orthographic)
        { //if it IS orthographic:
          //calculate the depth
            var spread = cam.farClipPlane - cam.nearClipPlane;
            //calculate the center
            var center = (cam.farClipPlane + cam.nearClipPlane) * .5f;
            //draw it!
            Gizmos.DrawWireCube(new Vector3(0, 0, center), new Vector3(cam.orthographicSize * 2 * cam.aspect, cam.orthographicSize * 2, spread));
        }
        else
        { //if it is NOT orthographic:
          //draw a default viewing frustrum that represents the cam viewing cone.
            Gizmos.DrawFrustum(Vector3.zero, cam.fieldOfView, cam.farClipPlane, cam.nearClipPlane, cam.aspect);
        }
        //restore the gizmos matrix
        Gizmos.matrix = oldGizmosMatrix;
    }
}
