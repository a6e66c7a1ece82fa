// The host's part for one scene: a Sequencer over three Fragments, each prepared by a
// PrepareEmulator over its Emulator, and a Jul17TitleScreen that the mouse clicks through.
using System;
using System.Linq;
using UnityEngine;
using UnityHawk;

Host.Reset();
var fragments = new GameObject("Fragments");
var sequencer = new GameObject("Sequencer").AddComponent<Sequencer>();
sequencer.loadDelay = 0.5f;
sequencer.fragments = new Fragment[3];
for (int i = 0; i < 3; i++)
{
    var emulator = new GameObject("Emulator " + i).AddComponent<Emulator>();
    var prepare = emulator.gameObject.AddComponent<PrepareEmulator>();
    prepare.emulator = emulator;
    var fragment = new GameObject("Fragment " + i).AddComponent<Fragment>();
    fragment.transform.parent = fragments.transform;
    fragment.preparables = new Preparable[] { prepare };
    sequencer.fragments[i] = fragment;
}
sequencer.gameObject.AddComponent<Jul17TitleScreen>().sequencer = sequencer;

string Showing() => string.Join(", ", sequencer.fragments.Where(f => f.gameObject.activeSelf).Select(f => f.name));
Host.Frames(50);
Console.WriteLine("start: " + Showing());
for (int click = 1; click <= 4; click++)
{
    Host.Mouse(new Vector2(100, 100), 0, true);
    Host.Frame();
    Host.Mouse(new Vector2(100, 100), 0, false);
    Host.Frames(50);
    Console.WriteLine($"click {click}: {Showing()}");
}
