/*
 * Drives the time scale every frame and scales the fixed timestep with it. It restores both
 * original values on disable.
 */
using UnityEngine;

public class SetTimescale : MonoBehaviour
{
    public float timeScale = 1.0f;
    public float fixedTimestepRelative = 0.02f;

    [SerializeField, Readonly]
    private float _initTimeScale;
    private float _initFixedTimestepRelative;

    private void OnEnable()
    {
        _initTimeScale = Time.timeScale;
        // This step saves the fixed step per unit of time scale: 0.02 at scale 1 stays 0.02, and
        // 0.01 at scale 0.5 becomes 0.02.
        _initFixedTimestepRelative = Time.fixedDeltaTime / Time.timeScale;
    }

    private void OnDisable()
    {
        Time.timeScale = _initTimeScale;
        Time.fixedDeltaTime = _initFixedTimestepRelative * _initTimeScale;
    }

    private void Update()
    {
        Time.timeScale = timeScale;
        // At timeScale 0.5 with the relative value 0.02, the fixed step becomes 0.01. Physics then
        // runs the same number of steps per real second.
        Time.fixedDeltaTime = fixedTimestepRelative * timeScale;
    }
}
