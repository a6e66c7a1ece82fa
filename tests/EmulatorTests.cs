using System.Linq;
using Plundertools;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using UnityHawk;
using Xunit;

public class EmulatorTests : HostTest
{
    Emulator e;
    Material m = new((Shader)null);

    public EmulatorTests() => e = Add<Emulator>();

    static bool Runs(Emulator x)
    {
        int f = x.CurrentFrame;
        Host.Frames(2);
        return x.CurrentFrame > f;
    }

    static RectTransform Rt(float h)
    {
        var r = (RectTransform)new GameObject("r", typeof(RectTransform), typeof(Canvas)).transform;
        r.sizeDelta = new Vector2(100, h);
        return r;
    }

    [Fact]
    public void Apr08Scrolls()
    {
        var a = Add<Apr08>(s => (s.e, s.container, s.text) = (e, Rt(200), Rt(1200)));
        Assert.Equal("xyz", e.CallLua("SetPlayerY", "-4300"));
        Host.Frame();
        // The expected offsets equal t times 1000, the amount by which the 1200-high text outgrows
        // the 200-high container: 0.5 gives 500, and t stops at 1 for the lower player y.
        Assert.Equal((-4300f, 0.5f, new Vector2(0, 500)), (a.y, a.t, a.text.anchoredPosition));
        e.CallLua("SetPlayerY", "-9000");
        Host.Frame();
        Assert.Equal((1f, new Vector2(0, 1000)), (a.t, a.text.anchoredPosition));
    }

    [Fact]
    public void Apr09AudioAndVisual()
    {
        var a = Add<Apr09Audio>();
        (a.mixer, a.action) = (new AudioMixer(), new InputActionReference { action = new InputAction() });
        Add<Apr09Visual>().mat = m;
        Host.Frame();
        float h = m.GetFloat("_HueShift");
        for (int i = 0; i < 20; i++)
        {
            a.targetPitch = 1.95f;
            Host.Fire(a.action.action, InputActionPhase.Performed);
            // targetPitch is reset to 1.95 before each firing so every pull is measured from the
            // same point.
            Assert.InRange(a.targetPitch, 1.65f, 1.85f);
            Host.Frame(0.03f);
            Assert.InRange(m.GetFloat("_Saturation"), 0.95f, 1.05f);
            Assert.InRange(m.GetFloat("_Contrast"), 0.95f, 1.05f);
        }
        Assert.NotEqual(h, m.GetFloat("_HueShift"));
        // The mixer's Pitch must match a.pitch, which is expected to stay between 0.1 and 1.5.
        Assert.True(a.mixer.GetFloat("Pitch", out float f) && f == a.pitch);
        Assert.InRange(f, 0.1f, 1.5f);
    }

    [Fact]
    public void Apr09DialogueLines()
    {
        var t = Add<TextMeshProUGUI>();
        var d = Add<Apr09Dialogue>(s => (s.emulator, s.textPanel, s.text, s.preDelay, s.postDelay, s.script) =
            (e, new GameObject(), t, 0.5f, 0.2f, new TextAsset("{'5':{'chinese':['Ni','Zai'],'english':['Hi']}}")));
        string Say(string npc, int frames, params string[] counts)
        {
            e.CallLua("SetNpcId", npc);
            foreach (var c in counts) e.CallLua("SetCharCount", c);
            Host.Frames(frames, 0.1f);
            // Frames are 0.1 s each, set against the 0.5 s preDelay and 0.2 s postDelay; a hidden
            // panel reads as a dash, otherwise text and font size are joined.
            return d.textPanel.activeSelf ? t.text + t.fontSize : "-";
        }
        // Expected: nothing for unknown npc 9 or before enough time passes, then the first and
        // second Chinese lines at font size 20, then nothing for npc 0.
        Assert.Equal(new[] { "-", "-", "Ni20", "Zai20", "-" },
            new[] { Say("9", 1), Say("5", 4, "10"), Say("5", 7, "1"), Say("6", 4, "8", "2"), Say("0", 4) });
        // Exactly one error line may be logged, and it is the one for npc 9.
        Assert.Equal("Error: No dialogue for npc 9", Debug.lines.Single(l => l[0] == 'E'));
        d.language = Apr09Dialogue.Language.English;
        Assert.Equal("Hi17", Say("5", 7, "1"));
    }

    [Fact]
    public void LuaSetsMay22ZeldaIsland()
    {
        var may = Add<May22>(s => s.e = e);
        e.gameObject.AddComponent<PianoTrioZelda>();
        var c = Add<IslandCamera>(s => (s.emulator, s.island) = (e, new GameObject().transform));
        e.CallLua("SetPlayerY", "12.5");
        e.CallLua("SetCamRot", "1.5707964");
        Assert.Equal(("xxx", "xxx", 12.5f), (e.CallLua("SetPos", "3.5,-2"), e.CallLua("Hurt", ""), may.y));
        Assert.Equal(new[] { "SetPos 3.5 -2", "Hurt" }, Debug.lines);
        // SetCamRot takes radians: 1.5707964 is a quarter turn, read back as 90 degrees to three
        // places.
        Assert.Equal(90, c.rotation, 3);
        Host.Frames(9);
        Assert.Equal(Quaternion.identity, c.island.localRotation);
        Host.Frames(3);
        // The island holds still through the first nine frames and shows the quarter turn, as -90
        // about y, only three frames later.
        Assert.Equal(Quaternion.Euler(0, -90, 0), c.island.localRotation);
    }

    [Fact]
    public void Oct13Lines()
    {
        var o = Add<Oct13>(s => (s.emulator, s.mat, s.text) = (e, m, Add<TextMeshProUGUI>()));
        e.CallLua("SetPlayerXZ", "100,200");
        var seen = Enumerable.Range(0, 11).Select(_ => { e.CallLua("ZombieAttackEnd", ""); Host.Frame(); return o.text.text; }).ToList();
        Assert.Equal(30000.002f, m.GetFloat("_NoiseSeed"));
        // IndexOf maps each text to its first appearance: a new line after the first call and then
        // on every second call, with the last two calls back on the first text.
        Assert.Equal(new[] { 0, 1, 1, 3, 3, 5, 5, 7, 7, 0, 0 }, seen.Select(s => seen.IndexOf(s)));
    }

    [Fact]
    public void Jul17ControllerClicks()
    {
        var f = Add<Fragment>();
        f.SetActive(false);
        var s = Add<SphereCollider>().gameObject.AddComponent<ClickableSphere>();
        (s.target, s.transform.position) = (f, Vector3.forward * 5);
        var map = new GenericInputProvider.KeyMapping();
        var c = Add<Jul17Controller>();
        (c.renderTextureCamera, c.renderTextureRect, c.islandInput) = (Add<Camera>(), Rt(100), Add<GenericInputProvider>());
        c.islandInput.keyMappings.Add(map);
        Host.Mouse(Vector2.zero, 0, true);
        Host.Frame();
        // A press at the screen origin clicks the sphere five units ahead: it grows to its large
        // scale, activates its fragment and disables the island key mapping.
        Assert.Equal((s.largeScale, true, false), (s.transform.localScale.x, f.gameObject.activeSelf, map.enabled));
        Host.Mouse(Vector2.zero, 0, false);
        Host.Mouse(Vector2.right * 500, 0, true);
        Host.Frame();
        // A press at x 500 misses the sphere, so the fragment is hidden again and the mapping
        // re-enabled.
        Assert.Equal((false, true), (f.gameObject.activeSelf, map.enabled));
    }

    [Fact]
    public void PauseAndUnpause()
    {
        var audio = e.gameObject.AddComponent<AudioSource>();
        AudioMixerSnapshot s = new(), r = new();
        var n = Add<Jul17Node>(x => (x.emulators, x.snapshot, x.returnToSnapshot) = (new[] { e }, s, r));
        n.enabled = false;
        // A disabled node mutes audio, activates returnToSnapshot and pauses its emulators;
        // enabling reverses each.
        Assert.Equal((true, r, false), (audio.mute, AudioMixerSnapshot.active, Runs(e)));
        n.enabled = true;
        Assert.Equal((false, s, true), (audio.mute, AudioMixerSnapshot.active, Runs(e)));
        var u = Add<UnpauseEmulatorWhenEnabled>(x => x.emulator = e);
        u.enabled = false;
        Assert.False(Runs(e));
        u.enabled = true;
        Assert.True(Runs(e));
        var all = Add<Jul17PauseAll>();
        var b = Add<Emulator>();
        e.transform.parent = b.transform.parent = all.transform;
        b.gameObject.SetActive(false);
        all.PauseAll();
        b.gameObject.SetActive(true);
        // b was inactive when PauseAll ran, so only e is expected to stay paused.
        Assert.Equal((false, true), (Runs(e), Runs(b)));
    }

    [Fact]
    public void Jul17TitleClick()
    {
        var seq = Add<Sequencer>(s => s.fragments = new[] { Add<Fragment>(), Add<Fragment>(), Add<Fragment>() });
        Add<Jul17TitleScreen>().sequencer = seq;
        Host.Mouse(Vector2.zero, 0, true);
        Host.Frame();
        Assert.Equal(1, seq.currentIndex);
    }

    [Fact]
    public void DanceBumps()
    {
        var ui = Add<SetGloverUI>(s => s.emulator = e);
        var d = Add<DanceControls>();
        (d.setGloverUI, d.gloverUITransform, d.bumpAmount) = (ui, ui.transform, 3);
        bool Tap(KeyCode k)
        {
            Host.Key(k, true);
            // The key is held two frames before the scale is read, then sixty frames let the bump
            // settle.
            Host.Frames(2);
            Host.Key(k, false);
            bool big = ui.transform.localScale.x > 1.5f;
            Host.Frames(60);
            return big;
        }
        var (l, r) = (KeyCode.LeftArrow, KeyCode.RightArrow);
        // A repeated left arrow does not bump; a first press or a change of direction does.
        Assert.Equal(new[] { true, false, true, true }, new[] { Tap(l), Tap(l), Tap(r), Tap(l) });
        Assert.Equal((6, Vector3.one, "6"), (ui.value, ui.transform.localScale, e.CallLua("GetValue", "")));
        Host.Frames(100, 0.2f);
        // Twenty seconds of 0.2 s frames bring the dance value back to 0.
        Assert.Equal(0, d.value);
    }

    [Fact]
    public void CrossFaceSwitches()
    {
        var es = new[] { e, Add<Emulator>() };
        foreach (var x in es) x.gameObject.AddComponent<CaptureTexture>();
        var c = Add<CrossFaceChickenWing>();
        (c.emulators, c.texts) = (es, es.Select(_ => new GameObject()).ToArray());
        c.OnEmulatorsReady();
        var (on, off) = ((true, true, true), (false, false, false));
        (bool, bool, bool)[] State() => es.Select((x, i) => (x.GetComponent<CaptureTexture>().enabled, c.texts[i].activeSelf, Runs(x))).ToArray();
        Assert.Equal(new[] { on, off }, State());
        c.currentI = 1;
        Host.Frame();
        Assert.Equal(new[] { off, on }, State());
    }

    [Fact]
    public void EmulatorWiring()
    {
        var cap = e.gameObject.AddComponent<CaptureTexture>();
        var loop = e.gameObject.AddComponent<LoopIntro>();
        var a = Add<Apr03Sample>(s => (s.emulator, s.savestatePath, s.inputProvider, s.blitMaterial) = (e, "a", Add<InputProvider>(), m));
        // Apr03Sample is expected to load its savestatePath as ROM, hand over its input provider
        // and blit material, and disable LoopIntro.
        Assert.Equal(("a", a.inputProvider, m, false), (e.romFile, e.inputProvider, cap.blitMaterial, loop.enabled));
        var b = Add<Emulator>();
        var cx = Add<Cx>();
        (cx.mat, cx.threshold, cx.emulators) = (m, 0.3f, new[] { new Cx.CxEmulator { e = e }, new Cx.CxEmulator { e = b, scale = 2 } });
        var image = Add<RawImage>();
        image.gameObject.AddComponent<GrabTextureFromEmulator>().emulator = b;
        Host.Frame();
        Assert.Equal((2f, e.Texture, b.Texture, 2f, 0.3f, b.Texture),
            (m.GetFloat("_NTextures"), m.GetTexture("_Tex0"), m.GetTexture("_Tex1"), m.GetFloat("_Scale1"), m.GetFloat("_Threshold"), image.texture));
    }
}
