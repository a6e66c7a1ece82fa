/*
 * Each frame puts the emulator's current texture into a RawImage. If no RawImage is assigned, it
 * takes the one on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityHawk;

[ExecuteInEditMode]
public class GrabTextureFromEmulator : MonoBehaviour
{
    public Emulator emulator;
    public RawImage rawImage;

    void OnEnable()
    {
        if (rawImage == null) {
            rawImage = GetComponent<RawImage>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        rawImage.texture = emulator.Texture;
    }
}
