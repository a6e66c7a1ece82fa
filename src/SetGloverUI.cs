/*
 * Lets the emulator's Lua side read value, which the GetValue callback returns as text.
 */
using UnityEngine;
using UnityHawk;

[ExecuteInEditMode]
public class SetGloverUI : MonoBehaviour
{
    public Emulator emulator;

    public int value;

    void OnEnable()
    {
        emulator.RegisterLuaCallback("GetValue", (arg) => { return value.ToString(); });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
