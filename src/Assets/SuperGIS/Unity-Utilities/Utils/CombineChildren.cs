/*
 * Builds one new mesh from the shared meshes of every child MeshFilter, each moved into this
 * object's local space, and leaves this object's own filter out.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class CombineChildren :MonoBehaviour
{
    public Mesh GetCombineMesh()
    {
        MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
        // One slot fewer than the filters, because GetComponentsInChildren also returns this
        // object's own MeshFilter, which RequireComponent ensures.
        CombineInstance[] combine = new CombineInstance[filters.Length - 1];

        int i = 0;
        int j = 0;
        Debug.Log(filters.Length);
        while (i < filters.Length)
        {
            if (filters[i] != GetComponent<MeshFilter>())
            {
                combine[j].mesh = filters[i].sharedMesh;
                Debug.Log(filters[i].sharedMesh);
                // Child local-to-world followed by this object's world-to-local gives the child's
                // pose relative to this object.
                combine[j].transform = transform.worldToLocalMatrix * filters[i].transform.localToWorldMatrix;
                j++;
            }
            i++;
        }
        Mesh mesh = new Mesh();
        mesh.CombineMeshes(combine);
        return mesh;
    }
}
