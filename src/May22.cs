/*
 * Stores the player Y value reported through SetPlayerY, parsed with the invariant culture so a
 * dot is the decimal separator.
 */
using System.Globalization;
using NaughtyAttributes;
using UnityEngine;
using UnityHawk;

[ExecuteInEditMode]
public class May22 : MonoBehaviour {
    public Emulator e;

    [ReadOnly]
    public float y;

    [ReadOnly]
    public float t;

    private void OnEnable() {
        e.RegisterMethod("SetPlayerY", yStr => {
            y = float.Parse(yStr, CultureInfo.InvariantCulture);
            return "xyz";
        });
    }

    private void Update() {
    }
}
