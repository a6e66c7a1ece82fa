using UnityEngine;
using UnityHawk;

/// <summary>
/// Lets an Emulator reference sit where a Preparable is expected.
/// </summary>
public class PrepareEmulator : Preparable
{
    public Emulator emulator;

    public override void Prepare(System.Action onPrepareComplete) {
    }
}
