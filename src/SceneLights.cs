/*
 * While enabled, turns off every light outside this object's hierarchy just before a camera inside
 * the hierarchy culls, and turns them back on after that camera renders. Other cameras still see
 * all lights. The list of other lights is built once in OnEnable, so lights created later are not
 * affected.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class SceneLights : MonoBehaviour
{
    private List<Light> _otherLights;

    private void OnEnable()
    {
        _otherLights = new List<Light>();
        Camera.onPreCull += OnPreCullCallback;
        Camera.onPostRender += OnPostRenderCallback;
        foreach (Light light in GameObject.FindObjectsOfType<Light>()) {
            // IsChildOf is also true for this transform itself, so lights on this object count as
            // its own.
            if(!light.transform.IsChildOf(transform)) {
                _otherLights.Add(light);
            }
        }
    }

    void OnPreCullCallback(Camera camera)
    {
        // Cameras outside the hierarchy return here and leave the lights as they are.
        if(camera.transform.IsChildOf(transform)) {
            foreach(Light light in _otherLights) {
                light.enabled = false;
            }
        }
    }

    void OnPostRenderCallback(Camera camera)
    {
        if (camera.transform.IsChildOf(transform)) {
            foreach (Light light in _otherLights) {
                light.enabled = true;
            }
        }
    }

    void OnDisable()
    {
        Camera.onPreCull -= OnPreCullCallback;
        Camera.onPostRender -= OnPostRenderCallback;
    }
}
