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
        Assert.Equal(1, n());
        inv.canRepeatInvoke = true;
        inv.InvokeIfAllowed();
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
        Assert.Equal((0, 1, 0), (start(), disable(), enable()));
        go.SetActive(true);
        Host.Frame();
        Assert.Equal((1, 1, 1), (start(), disable(), enable()));
    }

    [Fact]
    public void AfterDelayAndOnInterval()
    {
        var delay = Add<InvokeAfterDelay>();
        delay.delay = 0.5f;
        var delayed = Count(delay.action);
        Host.Frames(4, 0.1f);
        Assert.Equal(0, delayed());
        Host.Frames(2, 0.1f);
        Assert.Equal(1, delayed());
        var interval = Add<InvokeOnInterval>();
        interval.interval = 1;
        interval.canRepeatInvoke = true;
        var ticks = Count(interval.action);
        Host.Frames(3, 0.3f);
        Assert.Equal(0, ticks());
        Host.Frames(1, 0.3f);
        Assert.Equal(1, ticks());
        Host.Frames(4, 0.3f);
        Assert.Equal(2, ticks());
    }

    [Fact]
    public void KeypressInvokesOnTheFrameAfterThePress()
    {
        var inv = Add<InvokeOnKeypress>();
        inv.key = Key.Space;
        var n = Count(inv.action);
        Host.Frame();
        Host.Key(Key.Space, true);
        Assert.Equal(0, n());
        Host.Frame();
        Assert.Equal(1, n());
    }

    [Fact]
    public void InputActionInvokesOnItsPhaseOnly()
    {
        var action = new InputAction();
        var inv = Add<InvokeOnInputAction>(i =>
        {
            i.type = InvokeOnInputAction.Type.Performed;
            i.inputAction = new InputActionReference { action = action };
        });
        var n = Count(inv.action);
        Host.Fire(action, InputActionPhase.Started);
        Assert.Equal(0, n());
        Host.Fire(action, InputActionPhase.Performed);
        Assert.Equal(1, n());
    }

    [Fact]
    public void TriggerEnterAndExit()
    {
        var box = Add<BoxCollider>("box");
        box.isTrigger = true;
        var enter = Count(box.gameObject.AddComponent<InvokeOnTriggerEnter>().action);
        var exit = Count(box.gameObject.AddComponent<InvokeOnTriggerExit>().action);
        var ball = Add<SphereCollider>("ball");
        ball.transform.position = new Vector3(5, 0, 0);
        Host.Frame();
        ball.transform.position = Vector3.zero;
        Host.Frame();
        Assert.Equal((1, 0), (enter(), exit()));
        ball.transform.position = new Vector3(5, 0, 0);
        Host.Frame();
        Assert.Equal((1, 1), (enter(), exit()));
    }

    [Fact]
    public void OffscreenInvokesOnceTheTargetLeavesTheView()
    {
        var cam = Add<Camera>("cam");
        var target = new GameObject("target").transform;
        target.position = new Vector3(0, 0, 5);
        var inv = Add<InvokeOffscreen>();
        inv.camera = cam;
        inv.target = target;
        var n = Count(inv.action);
        Host.Frame();
        Assert.Equal(0, n());
        target.position = new Vector3(0, 0, -5);
        Host.Frame();
        Assert.Equal(1, n());
    }

    [Fact]
    public void AudioCompleteWaitsForTheClipToEnd()
    {
        var source = Add<AudioSource>();
        source.clip = new AudioClip { length = 0.5f };
        source.Play();
        var n = Count(source.gameObject.AddComponent<InvokeOnAudioComplete>().action);
        Host.Frames(4, 0.1f);
        Assert.Equal(0, n());
        Host.Frames(2, 0.1f);
        Assert.Equal(1, n());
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
        Assert.Equal(1.1f, acc.level, 3);
        Assert.Equal(1, n());
    }

    [Fact]
    public void InputAccumulatorAddsMoveOrLook()
    {
        var acc = Add<Accumulator>();
        var input = acc.gameObject.AddComponent<StarterAssetsInputs>();
        input.move = new Vector2(3, 4);
        input.look = new Vector2(0, 1);
        var ia = acc.gameObject.AddComponent<InputAccumulator>();
        ia.input = input;
        ia.useMove = true;
        Host.Frames(5, 0.1f);
        Assert.Equal(2.5f, acc.level, 3);
        ia.useMove = false;
        Host.Frames(5, 0.1f);
        Assert.Equal(3f, acc.level, 3);
    }

    [Fact]
    public void SmallActions()
    {
        var button = Add<ButtonAction>();
        var n = Count(button.action);
        button.Do();
        Assert.Equal(1, n());
        var disable = Add<DisableComponent>();
        disable.component = button;
        disable.Disable();
        Assert.False(button.enabled);
        var toggle = Add<ToggleObject>();
        toggle.gameObject = button.gameObject;
        toggle.Toggle();
        Assert.False(button.gameObject.activeSelf);
        toggle.Toggle();
        Assert.True(button.gameObject.activeSelf);
    }
}
