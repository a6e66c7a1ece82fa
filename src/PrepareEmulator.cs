using System.Collections;
using UnityEngine;
using UnityHawk;

/// <summary>
/// Lets an Emulator reference sit where a Preparable is expected.
/// </summary>
public class PrepareEmulator : Preparable
{
    public Emulator emulator;

    public override void Prepare(System.Action onPrepareComplete) {
        StartCoroutine(WaitUntilRunning(onPrepareComplete));
    }

    /// <summary>
    /// Calls back once, as soon as the emulator's game runs.
    /// </summary>
    IEnumerator WaitUntilRunning(System.Action onPrepareComplete) {
        while (!emulator.IsRunning) {
            yield return null;
        }
        onPrepareComplete();
    }
}
