using System;
using UnityEngine;
using UnityEngine.Video;
using UnityHawk;
using Xunit;

public class ComponentTests : HostTest
{
    [Fact]
    public void LoopIntroRestartsTheEmulatorAtLoopAtFrame()
    {
        var e = Add<Emulator>();
        Add<LoopIntro>(l => (l.emulator, l.loopAtFrame) = (e, 10));
        int max = 0, restarts = 0;
        // last is updated after each body runs, so inside the body it holds the previous count; a
        // drop below it counts as a restart, and thirty updates leave room for at least two loops
        // of about eleven.
        for (int i = 0, last = 0; i < 30; i++, last = e.CurrentFrame)
        {
            Host.Frame();
            max = Math.Max(max, e.CurrentFrame);
            restarts += e.CurrentFrame < last ? 1 : 0;
        }
        Assert.True(max <= 10 && restarts >= 2);
    }

    [Fact]
    public void BlitPipelineEndsWithTheSourceForOneOrTwoMaterials()
    {
        foreach (int n in new[] { 1, 2 })
        {
            var (source, target) = (new RenderTexture(2, 2, 0), new RenderTexture(2, 2, 0));
            Array.Fill(source.pixels, Color.red);
            // new Material[n] holds n null entries, and the red source must still reach the target
            // with no Error logged.
            Add<BlitPipeline>(b => (b.source, b.target, b.materials) = (source, target, new Material[n]));
            Host.Frame();
            Assert.Equal(1f, target.pixels[3].r);
            Assert.DoesNotContain(Debug.lines, l => l.StartsWith("Error"));
        }
    }

    [Fact]
    public void PerlinRotationIsCentredOnTheStartPose()
    {
        var r = Add<PerlinRotation>(p => (p.axis2, p.scale) = (Vector3.up, 10));
        float min = 0, max = 0;
        for (int i = 0; i < 400; i++)
        {
            Host.Frame(0.05f);
            var v = r.transform.localRotation * Vector3.forward;
            // Atan2(x, z) gives 0 straight ahead; min and max start at 0, so the check wants
            // swings past 1 degree each way but never past 10.
            float yaw = MathF.Atan2(v.x, v.z) * Mathf.Rad2Deg;
            (min, max) = (Math.Min(min, yaw), Math.Max(max, yaw));
        }
        Assert.True(min >= -10 && min < -1 && max > 1 && max <= 10);
    }

    [Fact]
    public void Jun18ControlsHoldsAWhileTheKeyIsDown()
    {
        var controls = Add<Jun18Controls>();
        var e = Add<Emulator>();
        e.inputProvider = controls.inputProvider = e.gameObject.AddComponent<InputProvider>();
        string Sent(bool? down)
        {
            if (down is bool d) Host.Key(controls.key, d);
            Host.Frame();
            return string.Join(",", e.inputEvents.ConvertAll(i => i.keyName + i.isPressed));
        }
        Assert.Equal(new[] { "", "ATrue", "", "AFalse", "" }, new[] { Sent(null), Sent(true), Sent(null), Sent(false), Sent(null) });
    }

    [Fact]
    public void VideoManagerPreparesAtTheRootAndCallsBackEveryCaller()
    {
        var parent = new GameObject().transform;
        var vm = Add<VideoManager>(v => (v.videoName, v.transform.parent) = ("clip.mp4", parent));
        var r = vm.gameObject.AddComponent<Renderer>();
        int n = 0;
        vm.Prepare(() => n++);
        vm.Prepare(() => n++);
        Assert.Equal((null, false, 0), (r.transform.parent, r.enabled, n));
        Assert.EndsWith("StreamingAssets/clip.mp4", r.GetComponent<VideoPlayer>().url);
        Host.Frame();
        // After one frame the renderer is back under its parent and enabled, both queued callbacks
        // have run, and a later Prepare calls back at once.
        Assert.Equal((parent, true, 2, true), (r.transform.parent, r.enabled, n, r.GetComponent<VideoPlayer>().isPlaying));
        vm.Prepare(() => n++);
        Assert.Equal(3, n);
    }
}
