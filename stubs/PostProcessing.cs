// Stand-in for the post-processing package (UnityEngine.Rendering.PostProcessing): effect settings
// with parameters, effect renderers, a render context whose property sheets keep their floats and
// whose command buffer copies the source into the destination, and a volume with its profile.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering.PostProcessing
{
    public enum PostProcessEvent { BeforeTransparent, BeforeStack, AfterStack }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PostProcessAttribute : Attribute
    {
        public readonly Type renderer;
        /// <summary>
        /// Keeps only the renderer type; eventType, menuItem and allowInSceneView are dropped.
        /// </summary>
        public PostProcessAttribute(Type renderer, PostProcessEvent eventType, string menuItem, bool allowInSceneView = true)
        {
            this.renderer = renderer;
        }
    }

    public class ParameterOverride<T>
    {
        public T value;
        public static implicit operator T(ParameterOverride<T> p) => p.value;
    }

    public sealed class FloatParameter : ParameterOverride<float> { }

    public abstract class PostProcessEffectSettings : ScriptableObject { }

    public abstract class PostProcessEffectRenderer
    {
        public abstract void Render(PostProcessRenderContext context);
    }

    public abstract class PostProcessEffectRenderer<T> : PostProcessEffectRenderer where T : PostProcessEffectSettings
    {
        public T settings;
    }

    public sealed class PropertySheet
    {
        public readonly Shader shader;
        public readonly MaterialPropertyBlock properties = new MaterialPropertyBlock();
        internal PropertySheet(Shader shader) { this.shader = shader; }
    }

    public sealed class PropertySheetFactory
    {
        readonly Dictionary<Shader, PropertySheet> sheets = new Dictionary<Shader, PropertySheet>();
        public PropertySheet Get(Shader shader)
        {
            if (shader == null) throw new ArgumentException("Invalid shader (null)");
            return sheets.TryGetValue(shader, out var s) ? s : sheets[shader] = new PropertySheet(shader);
        }
    }

    public sealed class CommandBuffer
    {
        /// <summary>
        /// Copies the source pixels unchanged and ignores sheet and pass, where the package draws
        /// with the sheet's shader and properties, so no effect changes the image here.
        /// </summary>
        public void BlitFullscreenTriangle(RenderTexture source, RenderTexture destination, PropertySheet sheet, int pass) =>
            Graphics.CopyTexture(source, destination);
    }

    public sealed class PostProcessRenderContext
    {
        public readonly PropertySheetFactory propertySheets = new PropertySheetFactory();
        public readonly CommandBuffer command = new CommandBuffer();
        public RenderTexture source, destination;
    }

    public sealed class PostProcessProfile : ScriptableObject
    {
        public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();
        public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
        {
            outSetting = settings.OfType<T>().FirstOrDefault();
            return outSetting != null;
        }
    }

    public class PostProcessVolume : MonoBehaviour
    {
        public PostProcessProfile profile;
    }
}
