/*
 * At start, points this object's Canvas at the camera of the object tagged UICamera.
 */
using UnityEngine;


public class SetCanvasCamera : MonoBehaviour {
	void Start () {
		Canvas canvas	= GetComponent<Canvas>();
		Camera cam		= GameObject.FindWithTag("UICamera").GetComponent<Camera>();
		canvas.worldCamera = cam;
	}
}
