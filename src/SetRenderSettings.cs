using UnityEngine;
using UnityEngine.Rendering;

public class SetRenderSettings : MonoBehaviour
{
    public AmbientMode ambientMode;
    public Color ambientLight;

    /// <summary>
    /// These fields hold the global values that were in place before this component applied its
    /// own.
    /// </summary>
    private AmbientMode _prevAmbientMode;
    private Color _prevAmbientLight;


    void OnEnable()
    {
        // On enable, this step saves the current ambient mode and colour before replacing them.
        // OnDisable puts them back, so overlapping instances restore correctly only if they are
        // disabled in reverse order.
        _prevAmbientMode = RenderSettings.ambientMode;
        _prevAmbientLight = RenderSettings.ambientLight;
        RenderSettings.ambientMode = ambientMode;
        RenderSettings.ambientLight = ambientLight;
    }

    void OnDisable()
    {
        RenderSettings.ambientMode = _prevAmbientMode;
        RenderSettings.ambientLight = _prevAmbientLight;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
