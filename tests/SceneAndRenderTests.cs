/*
 * Drives scene-switching, video, camera and rendering components through the test host and checks
 * the state they leave. Each test builds its objects on the fresh scene that HostTest gives it,
 * steps Host frames or presses keys, and then asserts the result. Render-time checks attach a
 * Probe to a camera. The Probe runs a callback in OnPreRender, so a test can record the value a
 * global setting had while that camera was drawing.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class SceneAndRenderTests : HostTest
{
    /// <summary>
    /// ExecuteInEditMode lets the callback also fire in EditModeRender, where Application.isPlaying
    /// is set to false before any frame runs.
    /// </summary>
    [ExecuteInEditMode]
    class Probe : MonoBehaviour
    {
        public Action a;
        void OnPreRender() => a();
    }

    /// <summary>
    /// Each call adds another Probe, so several callbacks on one camera all run, and each one sees
    /// state just before that camera renders.
    /// </summary>
    static void OnRender(Component c, Action a) => c.gameObject.AddComponent<Probe>().a = a;

    [Fact]
    public void RestartGameLoadsMain()
    {
        var seq = Add<Sequencer>();
        SceneManager.SetScenesInBuild(0, "Other", "_Main");
        seq.RestartGame();
        // The build list also holds "Other", so this assert shows that RestartGame ends on the
        // scene named "_Main".
        Assert.Equal("_Main", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LittleSceneManagerLoads()
    {
        var m = Add<LittleSceneManager>();
        m.scenes = new[] { new GameObject("A"), new GameObject("B") };
        // Joins the names of active objects in list order. "" means none is active, which is what
        // loading the unknown name "X" is expected to give.
        string Active() => string.Concat(m.scenes.Where(g => g.activeSelf).Select(g => g.name));
        m.LoadScene("B");
        Assert.Equal("B", Active());
        m.LoadScene(m.scenes[0]);
        Assert.Equal("A", Active());
        m.LoadScene("X");
        Assert.Equal("", Active());
    }

    [Fact]
    public void KeysLoadScenes()
    {
        SceneManager.SetScenesInBuild(2, "a", "b", "c");
        var c = Add<CycleScenes>();
        Host.Key(Key.Tab, true);
        Host.Frame();
        // Casting a Unity object to bool reports false once it is destroyed, so this checks that
        // CycleScenes survives the Tab load.
        Assert.Equal(("a", true), (SceneManager.GetActiveScene().name, (bool)c));
        var r = Add<RestartScene>();
        var other = Add<CycleScenes>();
        Host.Key(Key.R, true);
        Host.Frame();
        // After R reloads "a", both components added before the reload are expected to be
        // destroyed.
        Assert.Equal(("a", false, false), (SceneManager.GetActiveScene().name, (bool)r, (bool)other));
    }

    [Fact]
    public void SetVideoFrameSeeks()
    {
        var vp = Add<VideoPlayer>();
        vp.frameCount = 300;
        vp.Prepare();
        var s = vp.gameObject.AddComponent<SetVideoFrame>();
        s.video = vp;
        s.frame = 90;
        Host.Frame(13);
        // Thirteen frames after the request, the player is expected to sit on frame 90 and still
        // be playing.
        Assert.Equal((90L, true), (vp.frame, vp.isPlaying));
        s.auto = true;
        Host.Frame(10);
        // With auto set, the frame stays at 90 across ten more frames.
        Assert.Equal(90, vp.frame);
        s.frame = 200;
        s.pause = true;
        Host.Frame();
        // Setting pause makes a single frame both seek to 200 and stop playback.
        Assert.Equal((200L, false), (vp.frame, vp.isPlaying));
    }

    [Fact]
    public void DisplayFrameShows()
    {
        var d = Add<DisplayFrame>();
        d.video = d.gameObject.AddComponent<VideoPlayer>();
        d.animation = d.gameObject.AddComponent<Animation>();
        d.text = d.gameObject.AddComponent<Text>();
        d.video.time = 12.3;
        Host.Frame();
        // The second line, 369, equals 12.3 × 30.
        Assert.Equal("12.3\n369", d.text.text);
    }

    [Fact]
    public void LinkToVideoShows()
    {
        var l = Add<LinkToVideo>();
        l.video = l.gameObject.AddComponent<VideoPlayer>();
        l.obj = new GameObject();
        l.video.renderMode = VideoRenderMode.APIOnly;
        Host.Frame();
        Assert.False(l.obj.activeSelf);
        l.video.renderMode = VideoRenderMode.RenderTexture;
        Host.Frame();
        // The linked object's active state follows the render mode: off under APIOnly, on under
        // RenderTexture.
        Assert.True(l.obj.activeSelf);
    }

    [Fact]
    public void CycleCamerasPicks()
    {
        var cc = Add<CycleCameras>();
        cc.target = new GameObject().transform;
        cc.target.position = new Vector3(0, 0, 4);
        foreach (var z in new[] { 0, 2, 3 })
        {
            var cam = Add<Camera>();
            cam.gameObject.AddComponent<VideoPlayer>();
            cam.transform.position = new Vector3(0, 0, z);
            // Keys become "1", "2" and "3" from z + 1. Empty boostRegions keep boosting out of the
            // choice.
            cc.cameras.Add(new CycleCameras.KeyForCamera { key = "" + (z + 1), camera = cam, boostRegions = new CycleCameras.BoostRegion[0] });
        }
        string Modes() => string.Join(",", cc.cameras.Select(k => k.camera.GetComponent<VideoPlayer>().renderMode));
        Host.Frame();
        // With the target at z = 4, only the camera at z = 2 is switched to RenderTexture, and
        // CycleCameras moves to that camera's z.
        Assert.Equal(("APIOnly,RenderTexture,APIOnly", 2f), (Modes(), cc.transform.position.z));
        cc.debug = true;
        // In debug mode, Digit1 selects the camera keyed "1", which is the one at z = 0.
        Host.Key(Key.Digit1, true);
        Host.Frame();
        Assert.Equal("RenderTexture,APIOnly,APIOnly", Modes());
        cc.debug = false;
        // Mirrors the target to z = -4, after which the test expects a warning that no camera can
        // see it.
        cc.target.position = -cc.target.position;
        Host.Frame();
        Assert.Contains("Warning: No camera can see target", Debug.lines);
    }

    [Fact]
    public void BlitterCopies()
    {
        var b = Add<Blitter>();
        b.targetTexture = new RenderTexture(1, 1, 0);
        b.targetTexture.pixels[0] = Color.green;
        Host.Frame();
        // With no source set, the target keeps its own green pixel.
        Assert.Equal(Color.green, b.targetTexture.pixels[0]);
        b.sourceTexture = new RenderTexture(1, 1, 0);
        b.sourceTexture.pixels[0] = Color.red;
        Host.Frame();
        Assert.Equal(Color.red, b.targetTexture.pixels[0]);
    }

    [Fact]
    public void EditModeRender()
    {
        Application.isPlaying = false;
        var cam = new GameObject("c", typeof(Camera), typeof(RenderInEditMode), typeof(ShadedWireframe), typeof(ShowInEditor)).GetComponent<Camera>();
        cam.gameObject.AddComponent<MeshFilter>().sharedMesh = new Mesh();
        Add<LazyFollow>().target = cam.transform;
        string seen = "";
        OnRender(cam, () => seen += GL.wireframe);
        Host.Frames(2);
        Host.DrawGizmos();
        // "TrueTrue" means wireframe was on during the camera's render in both edit-mode frames
        // but off afterwards. The frames should log nothing, and the gizmo colour should be left
        // at white.
        Assert.Equal(("TrueTrue", false, 0, Color.white), (seen, GL.wireframe, Debug.lines.Count, Gizmos.color));
    }

    [Fact]
    public void SceneLightsOff()
    {
        var light = Add<Light>();
        var sl = Add<SceneLights>();
        var inner = Add<Camera>();
        inner.transform.parent = sl.transform;
        string seen = "";
        Action see = () => seen += light.enabled;
        OnRender(inner, see);
        OnRender(Add<Camera>(), see);
        Host.Frame();
        // The light is off only while the camera parented under SceneLights renders. It is on for
        // the other camera and after the frame.
        Assert.Equal(("FalseTrue", true), (seen, light.enabled));
    }

    [Fact]
    public void MaskShownInSceneCamera()
    {
        Shader own = new Shader(), temp = new Shader(), seen = null, other = null;
        var mask = new Material(own);
        var s = Add<ShowInvisibleMasksInSceneView>();
        s.invisibleMask = mask;
        s.tempShader = temp;
        OnRender(Add<Camera>("SceneCamera"), () => seen = mask.shader);
        OnRender(Add<Camera>("Main"), () => other = mask.shader);
        Host.Frame();
        // The mask's shader is swapped to tempShader only while the camera named "SceneCamera"
        // renders, and is restored afterwards.
        Assert.Equal((temp, own, own), (seen, other, mask.shader));
    }

    [Fact]
    public void ObscurableQueues()
    {
        var o = Add<Obscurable>();
        var m = new Material((Shader)null);
        var rs = new[] { Add<Renderer>(), Add<Renderer>() };
        foreach (var r in rs)
        {
            r.transform.parent = o.transform;
            r.sharedMaterial = m;
        }
        Host.Frame();
        // The shared material keeps queue 2000 while both renderers end up on a material with
        // queue 2002, so the renderers no longer hold m itself.
        Assert.Equal((2000, 2002, 2002), (m.renderQueue, rs[0].sharedMaterial.renderQueue, rs[1].sharedMaterial.renderQueue));
    }

    [Fact]
    public void ScrollOffsetScrolls()
    {
        var s = Add<Renderer>().gameObject.AddComponent<ScrollOffset>();
        s.rate = 0.5f;
        Host.Frame(2);
        // A rate of 0.5 is expected to give a vertical _MainTex offset of 1 after Host.Frame(2),
        // read through the material of the renderer held in r.
        Assert.Equal(new Vector2(0, 1), s.r.material.GetTextureOffset("_MainTex"));
    }

    [Fact]
    public void SetRenderSettingsRestores()
    {
        RenderSettings.ambientMode = AmbientMode.Trilight;
        RenderSettings.ambientLight = Color.white;
        // The setup runs before the object is enabled, and the next line shows that the values are
        // applied as soon as Add returns.
        var s = Add<SetRenderSettings>(x => { x.ambientMode = AmbientMode.Flat; x.ambientLight = Color.red; });
        Assert.Equal((AmbientMode.Flat, Color.red), (RenderSettings.ambientMode, RenderSettings.ambientLight));
        s.enabled = false;
        // Disabling the component puts back the ambient settings that were in place before it was
        // enabled.
        Assert.Equal((AmbientMode.Trilight, Color.white), (RenderSettings.ambientMode, RenderSettings.ambientLight));
    }

    [Fact]
    public void ForceAspectFits()
    {
        Screen.SetResolution(1000, 1000, false);
        var cam = Add<Camera>();
        cam.gameObject.AddComponent<ForceAspect>();
        Host.Frame();
        // On a 1000×1000 screen the rect is 1 wide and 0.5625 tall, which is a 16:9 band. It is
        // centred vertically, so y = (1 − 0.5625) / 2 ≈ 0.2188.
        Assert.Equal("(0.0000, 0.2188, 1.0000, 0.5625)", cam.rect.ToString());
        Screen.SetResolution(2000, 500, false);
        Host.Frame();
        // At 2000×500 the width is 0.4444, and 0.4444 × 2000 / 500 ≈ 1.778 keeps 16:9. It is
        // centred horizontally, so x = (1 − 0.4444) / 2 ≈ 0.2778.
        Assert.Equal("(0.2778, 0.0000, 0.4444, 1.0000)", cam.rect.ToString());
    }

    [Fact]
    public void SetResolutionAndStats()
    {
        var s = Add<SetResolution>().gameObject.AddComponent<Stats>();
        // Adding SetResolution alone already switches the screen to 800×600.
        Assert.Equal((800, 600), (Screen.width, Screen.height));
        s.updatePeriod = 0.5f;
        s.text = s.gameObject.AddComponent<Text>();
        Host.Frames(20);
        Assert.Equal("", s.text.text);
        Host.Frames(10);
        // With updatePeriod 0.5, the text is still empty after 20 frames and reads "FPS: 50" after
        // 30.
        Assert.Equal("FPS: 50", s.text.text);
    }
}
