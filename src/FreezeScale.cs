/*
 * Restores the starting local scale every LateUpdate, undoing scale changes made during Update.
 */
using UnityEngine;

public class FreezeScale : MonoBehaviour
{
    Vector3 _initScale;

    void Start()
    {
        _initScale = transform.localScale;
    }

    private void LateUpdate()
    {
        transform.localScale = _initScale;
    }
}
