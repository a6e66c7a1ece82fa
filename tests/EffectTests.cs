using System;
using UnityEditor;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

public class EffectTests : HostTest
{
    static void Renders<T>(PostProcessEffectRenderer<T> r, T settings, string shader, string property, float value)
        where T : PostProcessEffectSettings
    {
        var c = new PostProcessRenderContext { source = new RenderTexture(2, 2, 0), destination = new RenderTexture(2, 2, 0) };
        Array.Fill(c.source.pixels, Color.red);
        r.settings = settings;
        r.Render(c);
        var sheet = c.propertySheets.Get(Shader.Find("Hidden/Custom/" + shader));
        Assert.Equal(value, property == null ? value : sheet.properties.GetFloat(property));
        Assert.Equal(1f, c.destination.pixels[3].r);
    }

    [Fact]
    public void EffectsFindTheirShadersAndSetTheirProperties()
    {
        Renders(new CropRenderer(), new Crop(), "Crop", "_X", 0.1f);
        Renders(new LetterboxRenderer(), new Letterbox(), "Letterbox", "_Width", 16);
        Renders(new NegativeRenderer(), new Negative(), "Negative", null, 0);
        Renders(new BlurRenderer(), new Blur { BlurSize = new FloatParameter { value = 3 } }, "Blur", "_BlurSize", 3);
    }

    [Fact]
    public void SetBlurValueDoublesTheBlurOnWebGLOnly()
    {
        foreach (var platform in new[] { RuntimePlatform.WebGLPlayer, RuntimePlatform.LinuxPlayer })
        {
            Application.platform = platform;
            var blur = new Blur();
            var volume = Add<PostProcessVolume>();
            volume.profile = new PostProcessProfile();
            volume.profile.settings.Add(blur);
            volume.gameObject.AddComponent<SetBlurValue>().volume = volume;
            Host.Frame();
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
        Assert.False(Drawn(new ReadonlyDrawer()));
        Assert.False(Drawn(new ReadonlyWhenPlayingDrawer()));
        Application.isPlaying = false;
        Assert.True(Drawn(new ReadonlyWhenPlayingDrawer()));
    }
}
