/*
 * Crop is a custom post-processing effect that runs before the built-in stack. Crop holds a
 * rectangle as four fractions from 0 to 1. CropRenderer passes these fractions to the
 * "Hidden/Custom/Crop" shader and blits the frame from source to destination through it.
 */
using System;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine;

[Serializable]
[PostProcess(typeof(CropRenderer), PostProcessEvent.BeforeStack, "Custom/Crop", true)]
public sealed class Crop : PostProcessEffectSettings
{
    /// <summary>
    /// The defaults describe a centred rectangle with a 10% margin on each side: x 0.1 plus width
    /// 0.8 ends at 0.9.
    /// </summary>
    [Range(0f, 1f), Tooltip("X")]                  public FloatParameter x = new FloatParameter { value = 0.1f };
    [Range(0f, 1f), Tooltip("Y")]                  public FloatParameter y = new FloatParameter { value = 0.1f };
    [Range(0f, 1f), Tooltip("Width")]              public FloatParameter width = new FloatParameter { value = 0.8f };
    [Range(0f, 1f), Tooltip("Height")]             public FloatParameter height = new FloatParameter { value = 0.8f };
}

public sealed class CropRenderer : PostProcessEffectRenderer<Crop>
{
    public override void Render(PostProcessRenderContext context)
    {
        var sheet = context.propertySheets.Get(Shader.Find("Hidden/Custom/Crop"));
        // Each FloatParameter converts implicitly to its float value for SetFloat.
        sheet.properties.SetFloat("_X", settings.x);
        sheet.properties.SetFloat("_Y", settings.y);
        sheet.properties.SetFloat("_Width", settings.width);
        sheet.properties.SetFloat("_Height", settings.height);

        // This step draws through shader pass 0. The pass must write destination, because the
        // effect adds no other step.
        context.command.BlitFullscreenTriangle(context.source, context.destination, sheet, 0);
    }
}
