/*
 * Puts back the last UI selection whenever the event system loses it, so controller navigation
 * always keeps a focused element.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ControllerRefocus : MonoBehaviour
{
    private GameObject prevSelected;
    // Update is called once per frame
    void Update()
    {
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            Debug.Log("Reselecting first input");
            EventSystem.current.SetSelectedGameObject(prevSelected);
        }

        prevSelected = EventSystem.current.currentSelectedGameObject;
    }
}
