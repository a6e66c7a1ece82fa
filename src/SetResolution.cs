/*
 * Requests the configured screen resolution and fullscreen mode each time the component is
 * enabled, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetResolution : MonoBehaviour
{
    public int width = 800;
    public int height = 600;
    public bool fullscreen = false;

    void OnEnable()
    {
        Screen.SetResolution(width, height, fullscreen);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
