/*
 * Registers two Lua callbacks on the Emulator on the same object. Hurt only logs, and SetPos
 * stores a comma-separated pair in x and y.
 */
using System.Globalization;
using UnityEngine;
using UnityHawk;

[ExecuteInEditMode]
public class PianoTrioZelda : MonoBehaviour
{
    Emulator emulator;

    [SerializeField, Readonly]
    float x;
    [SerializeField, Readonly]
    float y;

    void OnEnable()
    {
        emulator = GetComponent<Emulator>();
        emulator.RegisterLuaCallback("Hurt", (arg) => { Debug.Log("Hurt"); return "xxx"; });
        emulator.RegisterLuaCallback("SetPos", (arg) => {
            // The text must have at least two comma-separated parts. For example, "1.5,-2" gives x
            // 1.5 and y -2, parsed with the invariant culture so the period is always the decimal
            // point.
            string[] split = arg.Split(',');
            Debug.Log("SetPos " + split[0] + " " + split[1]);
            x = float.Parse(split[0], CultureInfo.InvariantCulture);
            y = float.Parse(split[1], CultureInfo.InvariantCulture);
            return "xxx";
        });
    }
}
