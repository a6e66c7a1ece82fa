/*
 * Tests post-processing effects and editor drawers: each effect renderer must copy a red pixel
 * through and set its shader property, SetBlurValue must scale the blur per platform, and the
 * readonly drawers must draw disabled yet leave GUI.enabled as they found it.
 */
using UnityEditor;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

public class EffectTests : HostTest
{
    static float Rendered<T>(PostProcessEffectRenderer<T> r, T settings, string shader, string property = "_")
        where T : PostProcessEffectSettings
    {
        var c = new PostProcessRenderContext { source = new RenderTexture(1, 1, 0), destination = new RenderTexture(1, 1, 0) };
        c.source.pixels[0] = Color.red;
        r.settings = settings;
        r.Render(c);
        Assert.Equal(1, c.destination.pixels[0].r);
        // The property is read from the sheet of the Hidden/Custom/ shader named by the caller;
        // the Negative check keeps the default name and expects 0.
        return c.propertySheets.Get(Shader.Find("Hidden/Custom/" + shader)).properties.GetFloat(property);
    }

    [Fact]
    public void EffectsFindTheirShadersAndSetTheirProperties()
    {
        Assert.Equal(0.1f, Rendered(new CropRenderer(), new Crop(), "Crop", "_X"));
        Assert.Equal(16, Rendered(new LetterboxRenderer(), new Letterbox(), "Letterbox", "_Width"));
        Assert.Equal(0, Rendered(new NegativeRenderer(), new Negative(), "Negative"));
        Assert.Equal(3, Rendered(new BlurRenderer(), new Blur { BlurSize = new FloatParameter { value = 3 } }, "Blur", "_BlurSize"));
    }

    [Fact]
    public void SetBlurValueDoublesTheBlurOnWebGLOnly()
    {
        foreach (var platform in new[] { RuntimePlatform.WebGLPlayer, RuntimePlatform.LinuxPlayer })
        {
            Application.platform = platform;
            var volume = Add<PostProcessVolume>();
            volume.profile = new PostProcessProfile { settings = { new Blur() } };
            volume.gameObject.AddComponent<SetBlurValue>().volume = volume;
            Host.Frame();
            Assert.True(volume.profile.TryGetSettings(out Blur blur));
            // Each pass builds a fresh volume, so the expected 2 on WebGL is the doubled value and
            // 1 the untouched one.
            Assert.Equal(platform == RuntimePlatform.WebGLPlayer ? 2 : 1, blur.BlurSize.value);
        }
    }

    [Fact]
    public void ReadonlyDrawersGreyTheFieldAndRestoreTheGui()
    {
        var p = new SerializedProperty();
        bool Drawn(PropertyDrawer d)
        {
            d.OnGUI(new Rect(), p, new GUIContent());
            Assert.True(GUI.enabled);
            return p.drawnEnabled;
        }
        // Before isPlaying is set false, both drawers draw the field disabled; afterwards only the
        // when-playing drawer draws it enabled.
        Assert.Equal((false, false), (Drawn(new ReadonlyDrawer()), Drawn(new ReadonlyWhenPlayingDrawer())));
        Application.isPlaying = false;
        Assert.True(Drawn(new ReadonlyWhenPlayingDrawer()));
    }
}
