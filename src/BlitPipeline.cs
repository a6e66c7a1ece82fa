/*
 * Runs a chain of material passes every frame, in edit mode too, bouncing between target and a
 * temp texture so the result ends in target.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BlitPipeline : MonoBehaviour
{
    public RenderTexture source, target;
    RenderTexture temp;
    public Material[] materials;
    
    private void OnEnable()
    {
        temp = new RenderTexture(target);
    }

    private void OnDisable()
    {
        temp.Release();
    }

    private void Update()
    {
        for (int i = 0; i < materials.Length; i++)
        {
            // Pass 0 reads source. Odd passes read target and write temp. Even passes after 0 read
            // temp and write target.
            RenderTexture s = i == 0 ? source : i % 2 == 1 ? target : temp;
            RenderTexture t = i % 2 == 0 ? target : temp;
            Graphics.Blit(s, t, materials[i]);
        }
        
        // With an even number of passes the last one wrote temp.
        if (materials.Length % 2 == 0)
        {
            Graphics.CopyTexture(temp, target);
        }
    }

}
