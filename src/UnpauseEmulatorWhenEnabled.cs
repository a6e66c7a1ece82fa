/*
 * Keeps the emulator running only while this component is enabled.
 */
using UnityEngine;
using UnityHawk;

public class UnpauseEmulatorWhenEnabled : MonoBehaviour
{
    public Emulator emulator;

    void OnEnable()
    {
        emulator.Unpause();
    }

    void OnDisable()
    {
        emulator.Pause();
    }
}
