using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class SetBlurValue : MonoBehaviour
{
    public PostProcessVolume volume;
    public float blurSizeWebGlAdjustment = 2;

    // Start is called before the first frame update
    void Start()
    {
        // Only WebGL builds scale the profile's blur. A factor of 2 doubles the BlurSize the
        // profile holds.
        if(Application.platform == RuntimePlatform.WebGLPlayer) {
            Blur blur = null;
            volume.profile.TryGetSettings(out blur);
            blur.BlurSize.value *= blurSizeWebGlAdjustment;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
