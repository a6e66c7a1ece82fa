/*
 * Draws a half-transparent white wireframe of the MeshFilter's mesh at the object's world pose and
 * scale, whether it is selected or not.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShowInEditor : MonoBehaviour
{
    private void OnDrawGizmos()
    {
        Gizmos.color = new Color(1, 1, 1, .5f);
        Gizmos.DrawWireMesh(GetComponent<MeshFilter>().sharedMesh, transform.position, transform.rotation, transform.lossyScale);
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
