// Stand-in for the capture helper that sits beside an emulator (namespace Plundertools): while
// enabled, each frame copies the emulator's texture through blitMaterial into its target texture.
using UnityEngine;
using UnityHawk;

namespace Plundertools
{
    public class CaptureTexture : MonoBehaviour
    {
        public Material blitMaterial;
        public RenderTexture targetTexture;

        void Update()
        {
            var emulator = GetComponent<Emulator>();
            if (emulator && emulator.Texture && targetTexture) Graphics.Blit(emulator.Texture, targetTexture, blitMaterial);
        }
    }
}
