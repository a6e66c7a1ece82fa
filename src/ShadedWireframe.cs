/*
 * Draws this camera's view as wireframe, then turns wireframe off again after rendering.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShadedWireframe : MonoBehaviour {

    void OnPreRender() {
        GL.wireframe = true;
    }

    void OnPostRender() {
        GL.wireframe = false;
    }
}
