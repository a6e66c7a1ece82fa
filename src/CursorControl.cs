/*
 * Applies the chosen cursor lock mode and visibility at start, and again on each left click so a
 * lock that something else changed is put back.
 */
using UnityEngine;

public class CursorControl : MonoBehaviour
{
    public bool visible;
    public bool setOnStart = true;
    public bool setOnClick = true;
    public CursorLockMode lockMode = CursorLockMode.Locked;

    void Start()
    {
        if (setOnStart)
        {
            Lock();
        }

        Cursor.visible = visible;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && setOnClick)
        {
            Lock();
        }
    }

    public void Lock()
    {
        Cursor.lockState = lockMode;
        Cursor.visible = visible;
    }
}
