/*
 * Each frame copies a source render texture into a target. It can clear the target to transparent
 * first and can route the copy through one pass of a material. Nothing happens until both textures
 * are assigned.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Blitter : MonoBehaviour
{
    public bool clear = true;
    public RenderTexture sourceTexture;
    public RenderTexture targetTexture;
    public Material blitMaterial;
    public int pass;

    // Update is called once per frame
    void Update()
    {
        if (!sourceTexture) {
            return;
        }
        if (!targetTexture) {
            return;
        }

        RenderTexture.active = targetTexture;
        if (clear) GL.Clear(false, true, Color.clear);
        RenderTexture.active = null;
        if (blitMaterial) {
            Graphics.Blit(sourceTexture, targetTexture, blitMaterial, pass);
        } else {
            Graphics.Blit(sourceTexture, targetTexture);
        }
    }
}
