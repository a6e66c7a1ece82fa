/*
 * A ScriptableObject that holds one pixels-per-unit setting, 100 by default.
 */
using UnityEngine;

public class Shapes2DPrefs : ScriptableObject
{
    public float pixelsPerUnit = 100f;
}
