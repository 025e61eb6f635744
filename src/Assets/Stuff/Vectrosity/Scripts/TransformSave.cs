/*
 * Holds a snapshot of a transform's world position, local scale and world rotation and writes it
 * back later; the Behaviour overloads look up the transform first.
 */
using UnityEngine;

/// <summary>
/// As a struct, calls on a temporary copy save into that copy only.
/// </summary>
public struct TransformSave
{
	public Vector3 position;
	public Vector3 localScale;
	public Quaternion rotation;

	public void SaveTransform(Behaviour behaviour)
	{
		SaveTransform (behaviour.GetComponent<Transform>());
	}

	public void RestoreTransform(Behaviour behaviour)
	{
		RestoreTransform (behaviour.GetComponent<Transform>());
	}

	public void SaveTransform(Transform transform)
	{
		position = transform.position;
		localScale = transform.localScale;
		rotation = transform.rotation;
	}

	public void RestoreTransform(Transform transform)
	{
		transform.position = position;
		transform.localScale = localScale;
		transform.rotation = rotation;
	}
}
