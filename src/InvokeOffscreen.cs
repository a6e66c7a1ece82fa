/*
 * Calls the invoker on every frame the target is outside the camera's viewport or behind it.
 * Without canRepeatInvoke, only the first such frame fires the action.
 */
using UnityEngine;

public class InvokeOffscreen : Invoker
{
    public Transform target;
    public Camera camera;
    
    void Update()
    {
        if (!IsPointVisibleByCamera(target.position, camera))
        {
            InvokeIfAllowed();
        }
    }

    private static bool IsPointVisibleByCamera(Vector3 point, Camera c)
    {
        Vector3 targetInCameraPlane = c.WorldToViewportPoint(point);
        return 0 <= targetInCameraPlane.x && targetInCameraPlane.x <= 1 &&
               0 <= targetInCameraPlane.y && targetInCameraPlane.y <= 1 &&
               targetInCameraPlane.z > 0;
    }
}
