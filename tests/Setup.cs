using System;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test starts on a new empty scene.
public abstract class HostTest
{
    protected HostTest() => Host.Reset();

    protected static T Add<T>(string name = "go") where T : Component => new GameObject(name).AddComponent<T>();

    /// Sets the component up before it is enabled, as a scene's loader does.
    protected static T Add<T>(Action<T> setup) where T : Component
    {
        var go = new GameObject();
        go.SetActive(false);
        var c = go.AddComponent<T>();
        setup(c);
        go.SetActive(true);
        return c;
    }

    /// How often the event is invoked from now on.
    protected static Func<int> Count(UnityEvent e)
    {
        int n = 0;
        e.AddListener(() => n++);
        return () => n;
    }
}
