using System;
using UnityEngine;
using UnityEngine.Video;
using UnityHawk;
using Xunit;

public class MendTests : HostTest
{
    [Fact]
    public void LoopIntroRestartsTheEmulatorAtLoopAtFrame()
    {
        var e = Add<Emulator>();
        var loop = e.gameObject.AddComponent<LoopIntro>();
        loop.emulator = e;
        loop.loopAtFrame = 10;
        int max = 0, restarts = 0, last = 0;
        for (int i = 0; i < 30; i++, last = e.CurrentFrame)
        {
            Host.Frame();
            max = Math.Max(max, e.CurrentFrame);
            if (e.CurrentFrame < last) restarts++;
        }
        Assert.True(max <= 10 && restarts >= 2);
    }

    [Fact]
    public void BlitPipelineEndsWithTheSourceForOneOrTwoMaterials()
    {
        foreach (int n in new[] { 1, 2 })
        {
            var source = new RenderTexture(2, 2, 0);
            var target = new RenderTexture(2, 2, 0);
            Array.Fill(source.pixels, Color.red);
            Add<BlitPipeline>(b => (b.source, b.target, b.materials) = (source, target, new Material[n]));
            Host.Frame();
            Assert.Equal(1f, target.pixels[3].r);
            Assert.DoesNotContain(Debug.lines, l => l.StartsWith("Error"));
        }
    }

    [Fact]
    public void PerlinRotationIsCentredOnTheStartPose()
    {
        var r = Add<PerlinRotation>();
        r.axis2 = Vector3.up;
        r.scale = 10;
        float min = 0, max = 0;
        for (int i = 0; i < 400; i++)
        {
            Host.Frame(0.05f);
            var v = r.transform.localRotation * Vector3.forward;
            float yaw = MathF.Atan2(v.x, v.z) * Mathf.Rad2Deg;
            (min, max) = (Math.Min(min, yaw), Math.Max(max, yaw));
        }
        Assert.InRange(min, -10, -1);
        Assert.InRange(max, 1, 10);
    }

    [Fact]
    public void Jun18ControlsHoldsAWhileTheKeyIsDown()
    {
        var controls = Add<Jun18Controls>();
        controls.key = KeyCode.S;
        var e = Add<Emulator>();
        e.inputProvider = controls.inputProvider = e.gameObject.AddComponent<InputProvider>();
        string Sent() => string.Join(",", e.inputEvents.ConvertAll(i => i.keyName + i.isPressed));
        Host.Frame();
        Assert.Equal("", Sent());
        Host.Key(KeyCode.S, true);
        Host.Frame();
        Assert.Equal("ATrue", Sent());
        Host.Frame();
        Assert.Equal("", Sent());
        Host.Key(KeyCode.S, false);
        Host.Frame();
        Assert.Equal("AFalse", Sent());
    }

    [Fact]
    public void VideoManagerPreparesAtTheRootAndCallsBackEveryCaller()
    {
        var parent = new GameObject("parent").transform;
        var r = Add<Renderer>("video");
        r.transform.parent = parent;
        var vm = r.gameObject.AddComponent<VideoManager>();
        vm.videoName = "clip.mp4";
        int n = 0;
        vm.Prepare(() => n++);
        vm.Prepare(() => n++);
        Assert.Equal((null, false, 0), (r.transform.parent, r.enabled, n));
        Assert.EndsWith("StreamingAssets/clip.mp4", r.GetComponent<VideoPlayer>().url);
        Host.Frame();
        Assert.Equal((parent, true, 2, true), (r.transform.parent, r.enabled, n, r.GetComponent<VideoPlayer>().isPlaying));
        vm.Prepare(() => n++);
        Assert.Equal(3, n);
    }
}
