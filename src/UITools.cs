/*
 * Takes a screen point on a UI image that shows a camera's render texture and casts it as a ray
 * into that camera's 3D scene.
 */
using UnityEngine;
using UnityEngine.UI;

public static class UITools
{
    public static bool RaycastThroughImage(Camera camera, RectTransform rectTransform, Vector2 screenPos, out RaycastHit hit) {
        // The result is in 0..1 over the rect, which is the viewport range that ViewportPointToRay
        // expects.
        Vector2 texCoord = ScreenPosToTexCoord(camera, rectTransform, screenPos);

        return Physics.Raycast(camera.ViewportPointToRay(texCoord), out hit);
    }

    static Vector2 ScreenPosToTexCoord(Camera camera, RectTransform rectTransform, Vector2 screenPos) {
        Canvas canvas = rectTransform.GetComponentInParent<Canvas>();
        Camera uiCamera = canvas.worldCamera;
        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPos, uiCamera, out localPoint);

        // Calculate the normalized texture coordinates
        Rect rect = rectTransform.rect;
        Vector2 pivot = rectTransform.pivot;

        // The local point is measured from the pivot, so adding size times pivot moves the origin
        // to the bottom-left corner. For example, with width 200 and pivot 0.5, a local x of 0
        // becomes 100, and 100 / 200 gives 0.5, the centre.
        float x = localPoint.x + rect.width * pivot.x;
        float y = localPoint.y + rect.height * pivot.y;

        return new Vector2(x / rect.width, y / rect.height);
    }

    
}
