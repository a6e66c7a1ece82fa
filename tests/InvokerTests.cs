/*
 * Tests the invoker components, each of which runs its action when a condition is met: a direct
 * call, lifecycle events, time, input, triggers, visibility, audio end and a filling accumulator.
 * Each check reads the call counter that Count returns for an action after stepping frames.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using StarterAssets;
using Xunit;

public class InvokerTests : HostTest
{
    [Fact]
    public void InvokeIfAllowedRunsOnceUnlessRepeatable()
    {
        var inv = Add<Invoker>();
        var n = Count(inv.action);
        inv.InvokeIfAllowed();
        inv.InvokeIfAllowed();
        inv.canRepeatInvoke = true;
        inv.InvokeIfAllowed();
        // The first call runs, the second is blocked, and after canRepeatInvoke is set the third
        // runs, giving 2.
        Assert.Equal(2, n());
    }

    [Fact]
    public void StartEnableAndDisableInvoke()
    {
        var go = new GameObject();
        var start = Count(go.AddComponent<InvokeOnStart>().action);
        var disable = Count(go.AddComponent<InvokeOnDisable>().action);
        go.SetActive(false);
        var enable = Count(go.AddComponent<InvokeOnEnable>().action);
        // Deactivation fires the disable invoker at once; the enable invoker, added while
        // inactive, and Start have not run yet.
        Assert.Equal((0, 1, 0), (start(), disable(), enable()));
        go.SetActive(true);
        Host.Frame();
        Assert.Equal((1, 1, 1), (start(), disable(), enable()));
    }

    [Fact]
    public void AfterDelayAndOnInterval()
    {
        var delayed = Count(Add<InvokeAfterDelay>(i => i.delay = 0.5f).action);
        Host.Frames(4, 0.1f);
        // 0.4 s is short of the 0.5 s delay.
        Assert.Equal(0, delayed());
        Host.Frames(2, 0.1f);
        var ticks = Count(Add<InvokeOnInterval>(i => (i.interval, i.canRepeatInvoke) = (1, true)).action);
        Host.Frames(3, 0.3f);
        Assert.Equal(0, ticks());
        Host.Frames(1, 0.3f);
        // Three 0.3 s frames give 0.9 s, under the 1 s interval; the fourth passes it.
        Assert.Equal(1, ticks());
        Host.Frames(4, 0.3f);
        // After 2.4 s the interval has fired twice, while the delay invoker, long past 0.5 s, has
        // fired only once.
        Assert.Equal((1, 2), (delayed(), ticks()));
    }

    [Fact]
    public void KeypressAndInputActionInvokeOnTheirInputOnly()
    {
        var key = Count(Add<InvokeOnKeypress>(i => i.key = Key.Space).action);
        var action = new InputAction();
        var performed = Count(Add<InvokeOnInputAction>(i =>
            (i.type, i.inputAction) = (InvokeOnInputAction.Type.Performed, new InputActionReference { action = action })).action);
        Host.Frame();
        Host.Key(Key.Space, true);
        Host.Fire(action, InputActionPhase.Started);
        // Nothing counts until a frame passes, and Started does not count as Performed.
        Assert.Equal((0, 0), (key(), performed()));
        Host.Frame();
        Host.Fire(action, InputActionPhase.Performed);
        Assert.Equal((1, 1), (key(), performed()));
    }

    [Fact]
    public void TriggerEnterAndExit()
    {
        var box = Add<BoxCollider>(b => b.isTrigger = true);
        var enter = Count(box.gameObject.AddComponent<InvokeOnTriggerEnter>().action);
        var exit = Count(box.gameObject.AddComponent<InvokeOnTriggerExit>().action);
        var ball = Add<SphereCollider>().transform;
        string Moved(float x)
        {
            ball.position = Vector3.right * x;
            Host.Frame();
            return $"{enter()}{exit()}";
        }
        // The ball starts outside the box, enters at the origin and leaves again at 5, so enter
        // and exit each count once.
        Assert.Equal(new[] { "00", "10", "11" }, new[] { Moved(5), Moved(0), Moved(5) });
    }

    [Fact]
    public void OffscreenAndAudioCompleteInvokeOnceTheirConditionHolds()
    {
        var target = Add<AudioSource>(a => a.clip = new AudioClip { length = 0.5f });
        target.transform.position = Vector3.forward * 5;
        var offscreen = Count(Add<InvokeOffscreen>(i => (i.camera, i.target) = (Add<Camera>(), target.transform)).action);
        var ended = Count(target.gameObject.AddComponent<InvokeOnAudioComplete>().action);
        Host.Frames(4, 0.1f);
        Assert.Equal((0, 0), (offscreen(), ended()));
        target.transform.position = -target.transform.position;
        Host.Frames(2, 0.1f);
        // The target starts five units in front of the camera and is moved behind it; by 0.6 s the
        // 0.5 s clip has also ended.
        Assert.Equal((1, 1), (offscreen(), ended()));
    }

    [Fact]
    public void AccumulatorsFillAndInvokeAtTheLimit()
    {
        var acc = Add<Accumulator>();
        acc.gameObject.AddComponent<SpaceBarAccumulator>();
        var n = Count(acc.gameObject.AddComponent<InvokeOnAccumulator>().action);
        Host.Key(Key.Space, true);
        Host.Frames(9, 0.1f);
        Assert.Equal(0, n());
        Host.Frames(2, 0.1f);
        Host.Key(Key.Space, false);
        Host.Frames(5, 0.1f);
        // Holding space for 0.9 s stays below the limit, 1.1 s reaches it, and releasing does not
        // fire again.
        Assert.Equal(1, n());
        var input = acc.gameObject.AddComponent<StarterAssetsInputs>();
        (input.move, input.look) = (new Vector2(3, 4), Vector2.up);
        var ia = Add<InputAccumulator>(i => (i.accumulator, i.input, i.useMove) = (acc, input, true));
        Host.Frames(5, 0.1f);
        ia.useMove = false;
        Host.Frames(5, 0.1f);
        // Half a second on move input, then half a second on look input, must leave the level at
        // 4.1 to three decimals.
        Assert.Equal(4.1f, acc.level, 3);
    }

    [Fact]
    public void SmallActions()
    {
        var button = Add<ButtonAction>();
        var n = Count(button.action);
        button.Do();
        Add<DisableComponent>(d => d.component = button).Disable();
        var toggle = Add<ToggleObject>(t => t.gameObject = button.gameObject);
        toggle.Toggle();
        // ToggleObject's own gameObject field points at the button's object, so one Toggle hides
        // it and a second shows it.
        Assert.Equal((1, false, false), (n(), button.enabled, button.gameObject.activeSelf));
        toggle.Toggle();
        Assert.True(button.gameObject.activeSelf);
    }
}
