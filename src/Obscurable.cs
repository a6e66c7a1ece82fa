using UnityEngine;

[ExecuteInEditMode]
public class Obscurable : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        var renderers = GetComponentsInChildren<Renderer>();
        foreach(Renderer renderer in renderers) {
            // Queue 2002 draws just after default opaque geometry (2000). Using .material clones
            // the material per renderer.
            renderer.material.renderQueue = 2002;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
