/*
 * Chooses which of several fixed cameras shows the target, and moves this object to that camera's
 * pose. With debug on, each entry's key switches cameras by hand. Otherwise, every frame, each
 * active camera that can see the target is scored by ComputeCameraLoss and the lowest score wins.
 * SetActiveCamera also sends only the chosen camera's VideoPlayer to its render texture.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Video;

public class CycleCameras : MonoBehaviour
{
    /// <summary>
    /// While the target is inside collider, the owning camera's loss is multiplied by factor, so a
    /// value below 1 favours that camera.
    /// </summary>
    [System.Serializable] 
    public class BoostRegion
    {
        public Collider collider;
        public float factor = 1;
    }
    
    [System.Serializable]
    public class KeyForCamera
    {
        public string key;
        public Camera camera;
        public Texture2D tex;
        public BoostRegion[] boostRegions;
        public float weight = 1f;
    }

    public Renderer backgroundImage;

    [SerializeField]
    public List<KeyForCamera> cameras;

    KeyForCamera currentCamera;
    public Transform target;
    public bool debug;
    public Camera realCamera;
    /// <summary>
    /// The current camera's loss is divided by this, so a rival has to beat it clearly and close
    /// scores don't flip cameras every frame.
    /// </summary>
    public float currentCameraPreferenceStrength = 1.2f;
    public float optimalDistance = 1.0f;
    public float avoidCameraEdges = 1.0f;
    public float avoidZeroDistance = 1.0f;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a non-empty list. The first entry stays active until a key press or the scoring
        // picks another.
        SetActiveCamera(cameras[0]);
    }

    // Update is called once per frame
    void Update()
    {
        if (debug)
        {
            foreach (var kfc in cameras)
            {
                if (Keyboard.current.FindKeyOnCurrentKeyboardLayout(kfc.key).wasPressedThisFrame)
                {
                    SetActiveCamera(kfc);
                }
            }
        }
        else
        {
            KeyForCamera minKFC = null;
            float minLoss = float.PositiveInfinity;
            foreach (var kfc in cameras)
            {
                if (kfc.camera.gameObject.activeSelf && IsPointVisibleByCamera(target.position, kfc.camera))
                {
                    float loss = ComputeCameraLoss(kfc);
                    if (loss < minLoss)
                    {
                        minLoss = loss;
                        minKFC = kfc;
                    }
                }
            }

            // When no camera can see the target, the current camera is kept.
            if (minKFC != currentCamera && minKFC != null)
            {
                SetActiveCamera(minKFC);
            }
            
            // if no camera can see target
            if (minKFC == null)
            {
                Debug.LogWarning("No camera can see target");
            }
        }
    }

    /// <summary>
    /// Worked example: distance 3, optimalDistance 1, avoidZeroDistance 1, viewport point (0.5,
    /// 0.2, 3) and avoidCameraEdges 1 give 2 + 0.33 + 1/0.6 = 4.0. As the current camera with
    /// strength 1.2 that becomes 3.33, and weight 2 halves it to 1.67.
    /// </summary>
    float ComputeCameraLoss(KeyForCamera kfc)
    {
        float loss;
        
        // want to optimize screen space
        // camera should be C away from target
        float distance = Vector3.Distance(target.position, kfc.camera.transform.position);
        loss = Mathf.Abs(distance - optimalDistance);
        // plus (an inverse or something) of the distance of the target to the edge of the screen
        loss += avoidZeroDistance / distance;
        Vector3 targetPlaneCoordinates = kfc.camera.WorldToViewportPoint(target.position);
        // The smallest margin to a viewport edge, times depth z, so a target near the border or
        // near the lens costs more.
        float edgeDistance = targetPlaneCoordinates.z * Mathf.Min(targetPlaneCoordinates.x, targetPlaneCoordinates.y,
            1-targetPlaneCoordinates.x, 1-targetPlaneCoordinates.y);
        loss += avoidCameraEdges / edgeDistance;
        
        // prefer current camera
        if (kfc == currentCamera)
        {
            loss /= currentCameraPreferenceStrength;
        }

        loss /= kfc.weight;
        
        // boost districts
        foreach (var region in kfc.boostRegions)
        {
            // ClosestPoint returns the query point itself when that point is inside the collider,
            // so this tests containment. Overlapping regions multiply together.
            if (region.collider.ClosestPoint(target.position) == target.position)
            {
                loss *= region.factor;
            }
        }
        
        return loss;
    }

    void SetActiveCamera(KeyForCamera kfc)
    {
        foreach (var c in cameras)
        {
            // Every player is set to API-only first, so at most one, the chosen camera's, renders
            // to a texture.
            c.camera.GetComponent<VideoPlayer>().renderMode = VideoRenderMode.APIOnly;
        }

        currentCamera = kfc;
        
        if (kfc == null)
        {
            backgroundImage.material.mainTexture = null;
            return;
        }
        
        Debug.Log("Switching to camera " + kfc.camera.name);
        
        transform.position = kfc.camera.transform.position;
        transform.rotation = kfc.camera.transform.rotation;
        kfc.camera.gameObject.GetComponent<VideoPlayer>().renderMode = VideoRenderMode.RenderTexture;
    }

    private static bool IsPointVisibleByCamera(Vector3 point, Camera c)
    {
        Vector3 targetInCameraPlane = c.WorldToViewportPoint(point);
        return 0 <= targetInCameraPlane.x && targetInCameraPlane.x <= 1 &&
               0 <= targetInCameraPlane.y && targetInCameraPlane.y <= 1 &&
               targetInCameraPlane.z > 0;
    }
}
