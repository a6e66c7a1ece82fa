/*
 * Shows a masking material in the editor scene view. For the camera named SceneCamera, it swaps
 * the material's shader to tempShader before rendering and puts it back afterwards.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShowInvisibleMasksInSceneView : MonoBehaviour
{
    public Material invisibleMask;
    public Shader tempShader;
    private Shader originalShader;

    void Start()
    {
        // These global callbacks run for every camera, and OnDestroy removes them again.
        Camera.onPreRender += OnPreRenderCallback;
        Camera.onPostRender += OnPostRenderCallback;
    }

    void OnPreRenderCallback(Camera cam)
    {
        Debug.Log($"OnPreRenderCallback: Camera name is {cam.name}");
        if (cam.name == "SceneCamera")
        {
            // Saved on each render, so the post-render step restores whatever shader was set just
            // before.
            originalShader = invisibleMask.shader;
            invisibleMask.shader = tempShader;
        }
    }

    private void OnPostRenderCallback(Camera cam)
    {
        Debug.Log($"OnPostRenderCallback: Camera name is {cam.name}");
        if (cam.name == "SceneCamera")
        {
            invisibleMask.shader = originalShader;
        }
    }

    void OnDestroy()
    {
        Camera.onPreRender -= OnPreRenderCallback;
        Camera.onPostRender -= OnPostRenderCallback;
    }
}
