Shader "Hidden/Custom/Blur"
{
    HLSLINCLUDE

        #include "Packages/com.unity.postprocessing/PostProcessing/Shaders/StdLib.hlsl"

        TEXTURE2D_SAMPLER2D(_MainTex, sampler_MainTex);
        float4 _MainTex_TexelSize;
        // The blur radius in pixels.
        float _BlurSize;

        float4 Frag(VaryingsDefault i) : SV_Target
        {
            // A 3x3 box of samples, _BlurSize pixels apart.
            float4 sum = 0;
            for (int x = -1; x <= 1; x++)
            {
                for (int y = -1; y <= 1; y++)
                {
                    float2 offset = float2(x, y) * _BlurSize * _MainTex_TexelSize.xy;
                    sum += SAMPLE_TEXTURE2D(_MainTex, sampler_MainTex, i.texcoord + offset);
                }
            }
            return sum / 9;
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
