using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityHawk;
using NaughtyAttributes;

[ExecuteInEditMode]
public class IslandCamera : MonoBehaviour
{
    public Emulator emulator;

    public Transform island;

    public float delay = 0.2f;

    [ReadOnly]
    public float rotation;

    void OnEnable()
    {
        // Lua sends the angle in radians as text, which is converted to degrees here. It is read
        // with the invariant culture, as Lua writes it.
        emulator.RegisterLuaCallback("SetCamRot", (arg) => {
            rotation = float.Parse(arg, CultureInfo.InvariantCulture) * Mathf.Rad2Deg;
            return "";
        });
    }

    void Update()
    {
        // Starts a coroutine every frame with that frame's angle, so the island trails the game by
        // delay seconds.
        StartCoroutine(SetRotationDelayed(rotation, delay));
    }

    IEnumerator SetRotationDelayed(float rot, float delay) {
        yield return new WaitForSeconds(delay);
        island.localRotation = Quaternion.Euler(0, -rot, 0);
    }
}
