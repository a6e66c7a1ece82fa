using System;
using System.Linq;
using UnityEngine;
using UnityHawk;
using Xunit;

public class SequencerTests : HostTest
{
    /// Calls back on the frame after it is asked.
    class LaterPreparable : Preparable
    {
        Action pending;
        public override void Prepare(Action onPrepareComplete) => pending = onPrepareComplete;
        void Update()
        {
            var p = pending;
            pending = null;
            p?.Invoke();
        }
    }

    static Fragment[] Fragments(int n)
    {
        var parent = new GameObject("fragments").transform;
        return Enumerable.Range(0, n).Select(i =>
        {
            var f = Add<Fragment>("f" + i);
            f.transform.parent = parent;
            return f;
        }).ToArray();
    }

    static int Shown(Fragment[] fs) => Array.FindIndex(fs, f => f.gameObject.activeSelf) + 10 * fs.Count(f => f.gameObject.activeSelf);

    [Fact]
    public void PrepareEmulatorCallsBackOnceTheEmulatorRuns()
    {
        var emulator = Add<Emulator>();
        var prepare = emulator.gameObject.AddComponent<PrepareEmulator>();
        prepare.emulator = emulator;
        var fragment = Add<Fragment>();
        fragment.preparables = new Preparable[] { prepare };
        int n = 0;
        fragment.Prepare(() => n++);
        Assert.Equal(0, n);
        Host.Frames(3);
        Assert.Equal(1, n);
    }

    [Fact]
    public void SequencerShowsOneFragmentAfterLoadDelay()
    {
        var fs = Fragments(3);
        var seq = Add<Sequencer>();
        seq.fragments = fs;
        seq.loadDelay = 0.5f;
        var loaded = Count(seq.onLoadFragment);
        Host.Frames(5, 0.1f);
        Assert.Equal((30, 0), (Shown(fs), loaded()));
        Host.Frames(2, 0.1f);
        Assert.Equal((10, 1), (Shown(fs), loaded()));
        seq.Next();
        Host.Frames(7, 0.1f);
        Assert.Equal(11, Shown(fs));
        seq.Previous();
        seq.Previous();
        Host.Frames(7, 0.1f);
        Assert.Equal(12, Shown(fs));
        seq.Next();
        Host.Frames(7, 0.1f);
        Assert.Equal(10, Shown(fs));
    }

    [Fact]
    public void InEditModeGotoDoesNotWaitForPrepare()
    {
        var fs = Fragments(2);
        fs[1].preparables = new Preparable[] { Add<LaterPreparable>() };
        var seq = Add<Sequencer>();
        seq.fragments = fs;
        seq.Goto(1);
        Assert.Equal(0, seq.currentIndex);
        Application.isPlaying = false;
        seq.Goto(1);
        Assert.Equal(1, seq.currentIndex);
    }

    [Fact]
    public void FragmentPreparesOnceAllItsPreparablesReport()
    {
        var f = Add<Fragment>();
        int n = 0;
        f.Prepare(() => n++);
        Assert.Equal(1, n);
        var a = Add<LaterPreparable>();
        var b = Add<LaterPreparable>();
        f.preparables = new Preparable[] { a, b };
        f.Prepare(() => n++);
        Assert.Equal(1, n);
        Host.Frames(3);
        Assert.Equal(2, n);
    }
}
