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
        // Both callbacks reply to Lua with a fixed string.
        emulator.RegisterLuaCallback("Hurt", (x) => { Debug.Log("Hurt"); return "xxx"; });
        // Expects "x,y". Parse throws on a missing comma or on non-numeric parts.
        emulator.RegisterLuaCallback("SetPos", (s) => {
            string[] poo = s.Split(',');
            Debug.Log("SetPos " + poo[0] + " " + poo[1]);
            x = float.Parse(poo[0], CultureInfo.InvariantCulture);
            y = float.Parse(poo[1], CultureInfo.InvariantCulture);
            return "xxx";
        });
    }
}
