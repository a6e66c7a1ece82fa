/*
 * Flips the assigned object's active state; this field hides the inherited gameObject.
 */
using UnityEngine;

public class ToggleObject : MonoBehaviour
{
    public GameObject gameObject;

    public void Toggle()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }
}
