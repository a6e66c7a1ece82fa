using UnityEngine;
using UnityHawk;

[ExecuteInEditMode]
public class LoopIntro : MonoBehaviour
{
    public Emulator emulator;

    public int loopAtFrame = 8600;

    /// <summary>
    /// Runs in the editor as well, so emulator must be assigned. At loopAtFrame the emulator goes
    /// back to the start of what it loaded, so the intro loops.
    /// </summary>
    void Update()
    {
        int curFrame = emulator.CurrentFrame;
        if (curFrame >= loopAtFrame)
        {
            emulator.Restart();
        }
    }
}
