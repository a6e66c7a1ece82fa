/*
 * Drives the mixer's exposed Pitch parameter from an input action: each press moves a target pitch
 * by a random step, and Update eases the actual pitch toward it every frame.
 */
using System;
using NaughtyAttributes;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.InputSystem;
using Random = UnityEngine.Random;

public class Apr09Audio : MonoBehaviour {
    public AudioMixer mixer;
    public InputActionReference action;
    public float smoothTime = 0.5f;
    public float minDelta = 0.1f;
    public float maxDelta = 0.3f;
    public float minPitch = 0.5f;
    public float maxPitch = 2f;
    [ReadOnly]
    public float pitch;
    [ReadOnly]
    public float targetPitch;
    private float _vel;

    void Start() {
        action.action.Enable();
        action.action.performed += OnPress;
    }

    void OnDestroy() {
        action.action.performed -= OnPress;
    }

    private void OnPress(InputAction.CallbackContext ctx) {
        float delta = Random.Range(minDelta, maxDelta);
        // Integer Random.Range excludes its upper bound, so this gives 0 or 1, mapped to -1 or +1.
        int sign = Random.Range(0,2) * 2 - 1;
        float try1 = targetPitch + sign * delta;
        // A step that would leave the open range (minPitch, maxPitch) is reversed; e.g. target
        // 1.9, step +0.2 gives 2.1, so target becomes 1.7.
        if (minPitch < try1 && try1 < maxPitch) {
            targetPitch += sign * delta;
        } else {
            targetPitch -= sign * delta;
        }
    }
    
    void Update() {
        pitch = Mathf.SmoothDamp(pitch, targetPitch, ref _vel, smoothTime);
        mixer.SetFloat("Pitch", pitch);
    }
}
