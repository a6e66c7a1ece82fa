using UnityEngine;
using UnityHawk;

[ExecuteInEditMode]
public class LoopIntro : MonoBehaviour
{
    public Emulator emulator;

    public int loopAtFrame = 8600;

    /// <summary>
    /// Runs in the editor as well, so emulator must be assigned.
    /// </summary>
    void Update()
    {
        int curFrame = emulator.CurrentFrame;
    }
}
