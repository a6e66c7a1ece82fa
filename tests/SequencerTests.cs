/*
 * Checks how Sequencer switches fragments and when Fragment reports preparation, using the host's
 * frame stepping.
 */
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
            // Clears pending before invoking it, so each callback runs once even if it calls
            // Prepare again.
            pending = null;
            p?.Invoke();
        }
    }

    [Fact]
    public void SequencerShowsOneFragmentAfterLoadDelay()
    {
        var parent = new GameObject().transform;
        var fs = Enumerable.Range(0, 3).Select(i => Add<Fragment>(f => f.transform.parent = parent)).ToArray();
        var seq = Add<Sequencer>(s => (s.fragments, s.loadDelay) = (fs, 0.5f));
        var loaded = Count(seq.onLoadFragment);
        string Shown(Action a)
        {
            a();
            Host.Frames(7, 0.1f);
            return string.Concat(fs.Select(f => f.gameObject.activeSelf ? 1 : 0)) + loaded();
        }
        Host.Frames(5, 0.1f);
        Assert.True(fs.All(f => f.gameObject.activeSelf) && loaded() == 0);
        // Each string gives three active flags and then the load count. Start is index 0 with 1
        // load. Next goes to 1 (count 2). Two Previous calls go to 0 and then wrap to 2 (count 4).
        // Next wraps to 0 (count 5).
        Assert.Equal(new[] { "1001", "0102", "0014", "1005" },
            new[] { Shown(() => { }), Shown(seq.Next), Shown(() => { seq.Previous(); seq.Previous(); }), Shown(seq.Next) });
        seq.fragments[1].preparables = new Preparable[] { Add<LaterPreparable>() };
        seq.Goto(1);
        // In play mode, Goto waits for fragment 1's LaterPreparable, so the index stays 0. Outside
        // play mode the next Goto switches at once.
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
        // With no preparables, the callback runs during Prepare itself.
        Assert.Equal(1, n);
        var emulator = Add<Emulator>();
        f.preparables = new Preparable[] { Add<PrepareEmulator>(p => p.emulator = emulator), Add<LaterPreparable>() };
        f.Prepare(() => n++);
        Assert.Equal(1, n);
        Host.Frames(3);
        // It fires only after the LaterPreparable reports in a later Update.
        Assert.Equal(2, n);
    }
}
