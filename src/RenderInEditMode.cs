using UnityEngine;

[ExecuteInEditMode]
public class RenderInEditMode : MonoBehaviour
{
    public Camera c;

    // Start is called before the first frame update
    void OnEnable()
    {
        c = GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        // Renders manually on every update, including in the editor outside play mode.
        c.Render();
    }
}
