/*
 * On enable, loads the given path into the emulator and hands it the input provider, sets the
 * capture component's blit material and switches intro looping on or off.
 */
using Plundertools;
using UnityEngine;

public class Apr03Sample : MonoBehaviour
{
    public UnityHawk.Emulator emulator;
    public string savestatePath;
    public UnityHawk.InputProvider inputProvider;
    public Material blitMaterial;
    public bool loopIntro;
    
    void OnEnable()
    {
        emulator.LoadRom(savestatePath);
        emulator.inputProvider = inputProvider;
        emulator.GetComponent<CaptureTexture>().blitMaterial = blitMaterial;
        emulator.GetComponent<LoopIntro>().enabled = loopIntro;
    }
}
