/*
 * Every frame, in edit mode too, passes each emulator's texture and scale to the material as
 * numbered properties, along with the emulator count and a threshold.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Cx : MonoBehaviour
{
    
    [System.Serializable]
    public class CxEmulator
    {
        public UnityHawk.Emulator e;
        public float scale = 1;
    }
    public CxEmulator[] emulators;
    public Material mat;
    public float threshold;
    
    void Start()
    {
        
    }

    void Update()
    {
        mat.SetFloat("_NTextures", emulators.Length);
        for (int i = 0; i < emulators.Length; ++i)
        {
            // Names are built from the index, so the third entry sets _Tex2 and _Scale2.
            mat.SetTexture("_Tex" + i, emulators[i].e.Texture);
            mat.SetFloat("_Scale" + i, emulators[i].scale);
        }
        
        mat.SetFloat("_Threshold", threshold);
    }
}
