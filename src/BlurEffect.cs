using System;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine;

[Serializable]
[PostProcess(typeof(BlurRenderer), PostProcessEvent.BeforeStack, "Custom/Blur", true)]
public sealed class Blur : PostProcessEffectSettings
{
    /// <summary>
    /// The blur radius in pixels. SetBlurValue doubles it on WebGL.
    /// </summary>
    [Range(0f, 10f), Tooltip("Blur size")]         public FloatParameter BlurSize = new FloatParameter { value = 1f };
}

public sealed class BlurRenderer : PostProcessEffectRenderer<Blur>
{
    public override void Render(PostProcessRenderContext context)
    {
        var sheet = context.propertySheets.Get(Shader.Find("Hidden/Custom/Blur"));
        sheet.properties.SetFloat("_BlurSize", settings.BlurSize);

        context.command.BlitFullscreenTriangle(context.source, context.destination, sheet, 0);
    }
}
