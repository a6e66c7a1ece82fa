using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
    static bool Runs(Emulator e)
    {
        int f = e.CurrentFrame;
        Host.Frames(2);
        return e.CurrentFrame > f;
    }

    static RectTransform Rt(float h)
    {
        var r = (RectTransform)new GameObject("r", typeof(RectTransform), typeof(Canvas)).transform;
        r.sizeDelta = new Vector2(100, h);
        return r;
    }

    [Fact]
    public void Apr03SampleSetsUpItsEmulator()
    {
        var e = Add<Emulator>();
        var cap = e.gameObject.AddComponent<CaptureTexture>();
        var loop = e.gameObject.AddComponent<LoopIntro>();
        var ip = Add<InputProvider>();
        var m = new Material((Shader)null);
        Add<Apr03Sample>(s => (s.emulator, s.savestatePath, s.inputProvider, s.blitMaterial) = (e, "a.State", ip, m));
        Assert.Equal(("a.State", ip, m, false), (e.romFile, e.inputProvider, cap.blitMaterial, loop.enabled));
    }

    [Fact]
    public void Apr08ScrollsTheTextByThePlayersY()
    {
        var e = Add<Emulator>();
        var a = Add<Apr08>(s => (s.e, s.container, s.text) = (e, Rt(200), Rt(1200)));
        Assert.Equal("xyz", e.CallLua("SetPlayerY", "-4300"));
        Host.Frame();
        Assert.Equal((-4300f, 0.5f, new Vector2(0, 500)), (a.y, a.t, a.text.anchoredPosition));
        e.CallLua("SetPlayerY", "-9000");
        Host.Frame();
        Assert.Equal((1f, new Vector2(0, 1000)), (a.t, a.text.anchoredPosition));
    }

    [Fact]
    public void Apr09AudioStepsThePitchWithinItsRange()
    {
        var act = new InputAction();
        var mixer = new AudioMixer();
        var a = Add<Apr09Audio>();
        (a.mixer, a.action, a.targetPitch) = (mixer, new InputActionReference { action = act }, 1);
        Host.Frame();
        UnityEngine.Random.InitState(1);
        for (int i = 0; i < 50; i++)
        {
            float p = a.targetPitch;
            Host.Fire(act, InputActionPhase.Performed);
            Assert.InRange(Mathf.Abs(a.targetPitch - p), 0.0999f, 0.3001f);
            Assert.InRange(a.targetPitch, 0.5f, 2);
        }
        Host.Frames(5);
        mixer.GetFloat("Pitch", out float f);
        Assert.Equal(a.pitch, f);
        Assert.InRange(f, 0.001f, a.targetPitch / 2);
    }

    [Fact]
    public void Apr09DialogueShowsTheNpcsLinesAfterTheirDelays()
    {
        var e = Add<Emulator>();
        var panel = new GameObject("panel");
        var text = Add<TextMeshProUGUI>();
        var d = Add<Apr09Dialogue>(s =>
        {
            (s.emulator, s.textPanel, s.text, s.preDelay, s.postDelay, s.language) = (e, panel, text, 0.5f, 0.2f, Apr09Dialogue.Language.English);
            s.script = new TextAsset("{\"5\":{\"english\":[\"Hi\",\"Bye\"],\"chinese\":[\"你好\",\"再见\"]}}");
        });
        void Lua(params string[] calls)
        {
            for (int i = 0; i < calls.Length; i += 2) e.CallLua(calls[i], calls[i + 1]);
        }
        string Shown(int frames)
        {
            Host.Frames(frames, 0.1f);
            return panel.activeSelf ? text.text + text.fontSize : "-";
        }
        Lua("SetNpcId", "9");
        Assert.Equal("-", Shown(1));
        Assert.Contains("Error: No dialogue for npc 9", Debug.lines);
        Lua("SetCharCount", "10", "SetNpcId", "5", "SetCharCount", "1");
        Assert.Equal("-", Shown(4));
        Assert.Equal("Hi17", Shown(3));
        Lua("SetCharCount", "8", "SetCharCount", "2");
        Assert.Equal("Bye17", Shown(4));
        Lua("SetNpcId", "0");
        Assert.Equal("-", Shown(4));
        d.language = Apr09Dialogue.Language.Chinese;
        Lua("SetNpcId", "5", "SetCharCount", "1");
        Assert.Equal("你好20", Shown(7));
    }

    [Fact]
    public void Apr09VisualVariesItsMaterialAroundTheBase()
    {
        var m = new Material((Shader)null);
        Add<Apr09Visual>().mat = m;
        var hues = new HashSet<float>();
        for (int i = 0; i < 20; i++)
        {
            Host.Frame(0.03f);
            hues.Add(m.GetFloat("_HueShift"));
            Assert.InRange(m.GetFloat("_HueShift"), 0, 1);
            Assert.InRange(m.GetFloat("_Saturation"), 0.95f, 1.05f);
            Assert.InRange(m.GetFloat("_Contrast"), 0.95f, 1.05f);
        }
        Assert.True(hues.Count > 10);
    }

    [Fact]
    public void May22AndPianoTrioZeldaTakeLuaValues()
    {
        var e = Add<Emulator>();
        var m = Add<May22>(s => s.e = e);
        var p = e.gameObject.AddComponent<PianoTrioZelda>();
        object F(string n) => typeof(PianoTrioZelda).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p);
        Assert.Equal(("xyz", "xxx", "xxx"), (e.CallLua("SetPlayerY", "12.5"), e.CallLua("SetPos", "3.5,-2"), e.CallLua("Hurt", "")));
        Assert.Equal(new object[] { 12.5f, 3.5f, -2f }, new[] { m.y, F("x"), F("y") });
        Assert.Equal(new[] { "SetPos 3.5 -2", "Hurt" }, Debug.lines);
    }

    [Fact]
    public void Oct13SeedsTheNoiseAndStepsTheLinesEveryTwoAttacks()
    {
        var e = Add<Emulator>();
        var m = new Material((Shader)null);
        var o = Add<Oct13>(s => (s.emulator, s.mat, s.text) = (e, m, Add<TextMeshProUGUI>()));
        e.CallLua("SetPlayerXZ", "100,200");
        var seen = new List<string>();
        for (int i = 0; i < 11; i++)
        {
            e.CallLua("ZombieAttackEnd", "");
            Host.Frame();
            seen.Add(o.text.text);
        }
        Assert.Equal(30000.002f, m.GetFloat("_NoiseSeed"));
        Assert.StartsWith("Certain", seen[1]);
        Assert.Equal(new[] { 0, 1, 1, 3, 3, 5, 5, 7, 7, 0, 0 }, seen.Select(s => seen.IndexOf(s)));
    }

    [Fact]
    public void IslandCameraTurnsTheIslandAfterTheDelay()
    {
        var e = Add<Emulator>();
        var island = new GameObject("island").transform;
        var c = Add<IslandCamera>(s => (s.emulator, s.island) = (e, island));
        e.CallLua("SetCamRot", "1.5707964");
        Assert.Equal(90, c.rotation, 3);
        Host.Frames(9);
        Assert.Equal(Quaternion.identity, island.localRotation);
        Host.Frames(3);
        Assert.Equal(Quaternion.Euler(0, -90, 0), island.localRotation);
    }

    [Fact]
    public void Jul17ControllerHoversOpensAndClosesAFragment()
    {
        var cam = Add<Camera>("cam");
        var sphere = Add<SphereCollider>("sphere").gameObject.AddComponent<ClickableSphere>();
        sphere.transform.position = new Vector3(0, 0, 5);
        var parent = new GameObject("fragments").transform;
        var (f, g) = (Add<Fragment>("f"), Add<Fragment>("g"));
        f.transform.parent = g.transform.parent = parent;
        sphere.target = f;
        var input = Add<GenericInputProvider>();
        var map = new GenericInputProvider.KeyMapping();
        input.keyMappings.Add(map);
        Add<Jul17Controller>(c => (c.renderTextureCamera, c.renderTextureRect, c.islandInput) = (cam, Rt(100), input));
        Host.Frame();
        Assert.Equal(sphere.largeScale, sphere.transform.localScale.x);
        Host.Mouse(Vector2.zero, 0, true);
        Host.Frame();
        Assert.Equal((true, false, false), (f.gameObject.activeSelf, g.gameObject.activeSelf, map.enabled));
        Host.Mouse(new Vector2(500, 0), 0, false);
        Host.Mouse(new Vector2(500, 0), 0, true);
        Host.Frame();
        Assert.Equal((false, true), (f.gameObject.activeSelf, map.enabled));
    }

    [Fact]
    public void Jul17NodeRunsItsEmulatorsOnlyWhileEnabled()
    {
        var e = Add<Emulator>();
        var audio = e.gameObject.AddComponent<AudioSource>();
        e.Pause();
        audio.mute = true;
        AudioMixerSnapshot s = new(), r = new();
        var n = Add<Jul17Node>(x => (x.emulators, x.snapshot, x.returnToSnapshot) = (new[] { e }, s, r));
        Assert.Equal((false, s, true), (audio.mute, AudioMixerSnapshot.active, Runs(e)));
        n.enabled = false;
        Assert.Equal((true, r, false), (audio.mute, AudioMixerSnapshot.active, Runs(e)));
    }

    [Fact]
    public void Jul17PauseAllPausesActiveChildrenOnly()
    {
        var all = Add<Jul17PauseAll>("all");
        var (a, b) = (Add<Emulator>("a"), Add<Emulator>("b"));
        a.transform.parent = b.transform.parent = all.transform;
        b.gameObject.SetActive(false);
        all.PauseAll();
        b.gameObject.SetActive(true);
        Assert.Equal((false, true), (Runs(a), Runs(b)));
    }

    [Fact]
    public void Jul17TitleScreenClickShowsTheNextFragment()
    {
        var parent = new GameObject("fragments").transform;
        var (f, g) = (Add<Fragment>("f"), Add<Fragment>("g"));
        f.transform.parent = g.transform.parent = parent;
        var seq = Add<Sequencer>();
        (seq.fragments, seq.loadDelay) = (new[] { f, g }, 0.5f);
        Add<Jul17TitleScreen>().sequencer = seq;
        Host.Frames(7, 0.1f);
        Host.Mouse(Vector2.zero, 0, true);
        Host.Frames(4, 0.1f);
        Assert.Equal((true, false), (f.gameObject.activeSelf, g.gameObject.activeSelf));
        Host.Frames(3, 0.1f);
        Assert.Equal((false, true), (f.gameObject.activeSelf, g.gameObject.activeSelf));
    }

    [Fact]
    public void DanceControlsBumpDecayPunchAndReachLua()
    {
        var e = Add<Emulator>();
        var ui = Add<SetGloverUI>(s => s.emulator = e);
        var d = Add<DanceControls>();
        (d.setGloverUI, d.gloverUITransform, d.decreaseAmount) = (ui, ui.transform, 0);
        bool Tap(KeyCode k)
        {
            Host.Key(k, true);
            Host.Frames(2, 0.05f);
            Host.Key(k, false);
            bool punched = ui.transform.localScale.x > 1.5f;
            Host.Frames(25, 0.05f);
            return punched;
        }
        var (l, r) = (KeyCode.LeftArrow, KeyCode.RightArrow);
        Assert.Equal(new[] { true, false, true, true }, new[] { Tap(l), Tap(l), Tap(r), Tap(l) });
        Assert.Equal((3f, Vector3.one, "3"), (d.value, ui.transform.localScale, e.CallLua("GetValue", "")));
        d.decreaseAmount = 0.5f;
        Host.Frames(20, 0.05f);
        Assert.Equal(2, ui.value);
        Host.Frames(200, 0.05f);
        Assert.Equal(0, d.value);
    }

    [Fact]
    public void CrossFaceChickenWingRunsAndShowsOnlyTheCurrentEmulator()
    {
        var es = new[] { Add<Emulator>(), Add<Emulator>(), Add<Emulator>() };
        foreach (var e in es) e.gameObject.AddComponent<CaptureTexture>();
        var texts = new[] { new GameObject(), new GameObject(), new GameObject() };
        var c = Add<CrossFaceChickenWing>();
        (c.emulators, c.texts) = (es, texts);
        Host.Frame();
        c.OnEmulatorsReady();
        string State() => string.Concat(es.Select((e, i) => $"{e.GetComponent<CaptureTexture>().enabled}{texts[i].activeSelf}{Runs(e)} "));
        string on = "TrueTrueTrue ", off = "FalseFalseFalse ";
        Assert.Equal(on + off + off, State());
        c.currentI = 2;
        Host.Frame();
        Assert.Equal(off + off + on, State());
    }

    [Fact]
    public void CxAndRawImageTakeTheEmulatorsTextures()
    {
        var (a, b) = (Add<Emulator>(), Add<Emulator>());
        var m = new Material((Shader)null);
        var cx = Add<Cx>();
        (cx.mat, cx.threshold) = (m, 0.3f);
        cx.emulators = new[] { new Cx.CxEmulator { e = a }, new Cx.CxEmulator { e = b, scale = 2 } };
        var image = Add<RawImage>();
        image.gameObject.AddComponent<GrabTextureFromEmulator>().emulator = b;
        Host.Frame();
        Assert.NotNull(image.texture);
        Assert.Equal((2f, a.Texture, b.Texture, 1f, 2f, 0.3f, b.Texture),
            (m.GetFloat("_NTextures"), m.GetTexture("_Tex0"), m.GetTexture("_Tex1"), m.GetFloat("_Scale0"), m.GetFloat("_Scale1"), m.GetFloat("_Threshold"), image.texture));
    }

    [Fact]
    public void UnpauseEmulatorWhenEnabledRunsItWhileEnabled()
    {
        var e = Add<Emulator>();
        e.Pause();
        var u = Add<UnpauseEmulatorWhenEnabled>(x => x.emulator = e);
        Assert.True(Runs(e));
        u.enabled = false;
        Assert.False(Runs(e));
    }
}
