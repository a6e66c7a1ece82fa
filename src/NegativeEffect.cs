/*
 * Negative is a post-processing effect with no parameters that runs after the built-in stack. It
 * blits the frame through pass 0 of the "Hidden/Custom/Negative" shader.
 */
using System;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine;

[Serializable]
[PostProcess(typeof(NegativeRenderer), PostProcessEvent.AfterStack, "Custom/Negative", true)]
public sealed class Negative : PostProcessEffectSettings
{
}

public sealed class NegativeRenderer : PostProcessEffectRenderer<Negative>
{
    public override void Render(PostProcessRenderContext context)
    {
        var sheet = context.propertySheets.Get(Shader.Find("Hidden/Custom/Negative"));

        context.command.BlitFullscreenTriangle(context.source, context.destination, sheet, 0);
    }
}
