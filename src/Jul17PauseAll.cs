/*
 * When PauseAll is called, pauses each active Emulator on this object or its children.
 */
using UnityEngine;
using UnityHawk;

public class Jul17PauseAll : MonoBehaviour
{
    public void PauseAll()
    {
        var emulators = GetComponentsInChildren<Emulator>();
        foreach (var emulator in emulators) {
            emulator.Pause();
        }
    }
}
