/*
 * Letterbox is a post-processing effect that runs before the built-in stack. It passes a width and
 * height to the "Hidden/Custom/Letterbox" shader and blits the frame through pass 0.
 */
using System;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine;

[Serializable]
[PostProcess(typeof(LetterboxRenderer), PostProcessEvent.BeforeStack, "Custom/Letterbox", true)]
public sealed class Letterbox : PostProcessEffectSettings
{
    /// <summary>
    /// These are raw values, not fractions. The defaults 16 and 9 describe a 16:9 ratio.
    /// </summary>
    [Range(0f, 100f), Tooltip("Width")]              public FloatParameter width = new FloatParameter { value = 16 };
    [Range(0f, 100f), Tooltip("Height")]             public FloatParameter height = new FloatParameter { value = 9 };
}

public sealed class LetterboxRenderer : PostProcessEffectRenderer<Letterbox>
{
    public override void Render(PostProcessRenderContext context)
    {
        var sheet = context.propertySheets.Get(Shader.Find("Hidden/Custom/Letterbox"));
        sheet.properties.SetFloat("_Width", settings.width);
        sheet.properties.SetFloat("_Height", settings.height);

        context.command.BlitFullscreenTriangle(context.source, context.destination, sheet, 0);
    }
}
