Shader "Hidden/Custom/Letterbox"
{
    HLSLINCLUDE

        #include "Packages/com.unity.postprocessing/PostProcessing/Shaders/StdLib.hlsl"

        TEXTURE2D_SAMPLER2D(_MainTex, sampler_MainTex);
        // The aspect ratio to keep, as width and height; bars fill the rest.
        float _Width, _Height;

        float4 Frag(VaryingsDefault i) : SV_Target
        {
            float screenAspect = _ScreenParams.x / _ScreenParams.y;
            float targetAspect = _Width / _Height;
            float2 box = float2(min(1, targetAspect / screenAspect), min(1, screenAspect / targetAspect));
            float2 d = abs(i.texcoord - 0.5) * 2;
            float inside = step(d.x, box.x) * step(d.y, box.y);
            return SAMPLE_TEXTURE2D(_MainTex, sampler_MainTex, i.texcoord) * inside;
        }

    ENDHLSL

    SubShader
    {
        Cull Off ZWrite Off ZTest Always

        Pass
        {
            HLSLPROGRAM

                #pragma vertex VertDefault
                #pragma fragment Frag

            ENDHLSL
        }
    }
}
