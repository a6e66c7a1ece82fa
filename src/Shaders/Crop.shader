Shader "Hidden/Custom/Crop"
{
    HLSLINCLUDE

        #include "Packages/com.unity.postprocessing/PostProcessing/Shaders/StdLib.hlsl"

        TEXTURE2D_SAMPLER2D(_MainTex, sampler_MainTex);
        // The window, in screen fractions, that fills the screen.
        float _X, _Y, _Width, _Height;

        float4 Frag(VaryingsDefault i) : SV_Target
        {
            float2 uv = float2(_X, _Y) + i.texcoord * float2(_Width, _Height);
            return SAMPLE_TEXTURE2D(_MainTex, sampler_MainTex, uv);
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
