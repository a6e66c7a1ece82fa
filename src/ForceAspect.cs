using UnityEngine;

[ExecuteInEditMode]
public class ForceAspect : MonoBehaviour
{
    public float targetWidth = 16;
    public float targetHeight = 9;
    
    // Start is called before the first frame update
    void Start()
    {
        // Set the viewport rect of the camera
        prevWidth = Screen.width;
        prevHeight = Screen.height;

        float windowAspect = (float)prevWidth / prevHeight;
        float scaleHeight = windowAspect / (targetWidth / targetHeight);

        // Get the camera component
        Camera cam = GetComponent<Camera>();
        
        // Set the viewport rect
        Rect cameraRect;
        if (scaleHeight < 1.0f)  // Window is narrower than the target aspect
        {
            cameraRect = cam.rect;
            cameraRect.width = 1.0f;
            cameraRect.height = scaleHeight;
            cameraRect.x = 0;
            cameraRect.y = (1.0f - scaleHeight) / 2.0f;
            cam.rect = cameraRect;
        }
        else  // Window is wider than the target aspect
        {
            float scaleWidth = 1.0f / scaleHeight;
            cameraRect = cam.rect;
            cameraRect.width = scaleWidth;
            cameraRect.height = 1.0f;
            cameraRect.x = (1.0f - scaleWidth) / 2.0f;
            cameraRect.y = 0;
            cam.rect = cameraRect;
        }
    }

    private float prevTargetHeight, prevTargetWidth;
    private int prevWidth, prevHeight;
    // Update is called once per frame
    void Update()
    {
        if (Screen.width != prevWidth || Screen.height != prevHeight || targetHeight != prevTargetHeight || targetWidth != prevTargetWidth)
        {
            prevTargetHeight = targetHeight;
            prevTargetWidth = targetWidth;
            
            Start();
        }
    }
}
