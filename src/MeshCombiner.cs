/*
 * Merges the meshes of every MeshFilter under this object into one new mesh on its own MeshFilter,
 * then switches the source objects off.
 */
using UnityEngine;

public class MeshCombiner : MonoBehaviour
{
    public MeshFilter[] meshFilters;
    public CombineInstance[] combine;
    // Use this for initialization
    void Start()
    {
        meshFilters = GetComponentsInChildren<MeshFilter>();
        combine = new CombineInstance[meshFilters.Length];
        for (var i = 0; i < meshFilters.Length; i++)
        {
            combine[i].mesh = meshFilters[i].sharedMesh;
            combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
            meshFilters[i].gameObject.active = false;
        }
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
        // GetComponentsInChildren also returns this object's own MeshFilter, so the loop switched
        // this object off too, and this turns it back on.
        transform.gameObject.active = true;
    }


}
