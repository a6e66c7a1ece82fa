/*
 * Animates a material's hue shift, saturation and contrast each frame from Perlin noise sampled at
 * separate x offsets, so the three values drift independently.
 */
using UnityEngine;

public class Apr09Visual : MonoBehaviour {
    public Material mat;
    public float hueBase = 0.5f;
    public float hueSpeed = 10f;
    public float hueScale = 1f;
    public float satScale = 0.1f;
    public float conScale = 0.1f;

    void Start() {
    }

    void Update() {
        // Noise centred on zero spans about ±hueScale/2 around hueBase, and Repeat wraps the hue
        // into [0,1).
        float hueShift = Mathf.Repeat(hueBase + hueScale * (Mathf.PerlinNoise(0, hueSpeed * Time.time) - 0.5f), 1);
        float saturation = 1 + satScale *  (Mathf.PerlinNoise(1000, hueSpeed * Time.time) - 0.5f);
        float contrast = 1 + conScale * (Mathf.PerlinNoise(2000, hueSpeed * Time.time) - 0.5f);
        mat.SetFloat("_HueShift", hueShift);
        mat.SetFloat("_Saturation", saturation);
        mat.SetFloat("_Contrast", contrast);
    }
}
