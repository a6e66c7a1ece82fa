/*
 * Feeds emulator events into visuals: reported player X and Z set a material noise seed, and
 * ZombieAttackEnd events step through a fixed list of lines. Update pushes both every frame.
 */
using System;
using System.Globalization;
using UnityEngine;
using TMPro;
using NaughtyAttributes;
using UnityHawk;
using Random = UnityEngine.Random;

[ExecuteInEditMode]
public class Oct13 : MonoBehaviour {
    public Emulator emulator;
    public Material mat;
    public float seedBase = 30000;
    [SerializeField, Readonly] private float seed;
    public TextMeshProUGUI text;
    private string[] _lines = {
        "", 
        "Certain kinds of stimulation", 
        "Which in the past you found captivating enough to pursue at some expense", 
        "Through many repetitions over a long period of time", 
        "Eventually lose their appeal", 
        ""
    };
    [SerializeField, ReadOnly] private string _text;

    private void OnEnable() {
        emulator.RegisterLuaCallback("SetPlayerXZ", (arg) => {
            string[] split = arg.Split(',');
            float x = float.Parse(split[0], CultureInfo.InvariantCulture);
            float z = float.Parse(split[1], CultureInfo.InvariantCulture);
            // The small factor keeps the seed offset small beside seedBase; e.g. x=1000, z=2000
            // gives 0.2.
            seed = 0.0000001f * x * z;
            return "";
        });
        text.text = "";
        int i = 0;
        emulator.RegisterLuaCallback("ZombieAttackEnd", (arg) => {
            // Every second event advances one line, clamped at the last entry: i=1 gives 0, i=2
            // and 3 give 1, i=10 onward gives 5.
            int index = Mathf.Min(++i / 2, _lines.Length - 1);
            _text = _lines[index];
            Debug.Log("ZombieAttackEnd");
            return "";
        });
    }
    
    void Update() {
        mat.SetFloat("_NoiseSeed", seedBase + seed);
        text.text = _text;
    }
}
