/*
 * Handles clicks on a 3D scene that is rendered to a texture shown in the UI. A ray cast through
 * the image that hits a ClickableSphere hovers that sphere. Clicking the sphere calls Solo on its
 * target fragment, remembers that fragment and disables the island key mappings.
 */
using UnityEngine;
using UnityHawk;

public class Jul17Controller : MonoBehaviour
{
    public Camera renderTextureCamera;
    public RectTransform renderTextureRect;
    public GenericInputProvider islandInput;

    Fragment lastOpened;

    void OnEnable()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any click first closes the last opened fragment and re-enables the mappings. This runs
        // before the raycast, so a click on a sphere still ends with the mappings disabled.
        if (Input.GetMouseButtonDown(0)) {
            if (lastOpened) {
                lastOpened.SetActive(false);
            }

            islandInput.keyMappings.ForEach((a2k) => {
                a2k.enabled = true;
            });
        }

        if (UITools.RaycastThroughImage(renderTextureCamera, renderTextureRect, Input.mousePosition, out RaycastHit hit)) {
            ClickableSphere sphere = hit.collider.GetComponent<ClickableSphere>();
            if (sphere) {
                sphere.Hover();
                if (Input.GetMouseButtonDown(0)) {
                    sphere.target.Solo();
                    lastOpened = sphere.target;

                    islandInput.keyMappings.ForEach((a2k) => {
                        a2k.enabled = false;
                    });
                }
            }
        }
    }
}
