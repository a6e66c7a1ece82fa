/*
 * Ties a set of emulators and an audio mix to this component's enabled state. Enabling unpauses
 * each emulator, unmutes its AudioSource if it has one and moves the mixer to snapshot. Disabling
 * pauses and mutes them and moves the mixer to returnToSnapshot. Each transition takes 0.01
 * seconds.
 */
using UnityEngine;
using NaughtyAttributes;
using UnityEngine.Audio;

public class Jul17Node : MonoBehaviour
{
    public UnityHawk.Emulator[] emulators;

    public AudioSource mainMusic;

    [ShowIf(nameof(lowerMainMusic))]
    public float lowerMainMusicVolume = 0.1f;

    public bool lowerMainMusic = true;

    public AudioMixerSnapshot snapshot;
    public AudioMixerSnapshot returnToSnapshot;
    float _originalMainMusicVolume;

    void OnEnable()
    {
        foreach (var emulator in emulators) {
            emulator.Unpause();
            if (emulator.GetComponent<AudioSource>()) {
                emulator.GetComponent<AudioSource>().mute = false;
            }
        }
        // Either snapshot may be left empty, and then the mix is left as it is.
        if (snapshot) {
            snapshot.TransitionTo(.01f);
        }
    }

    void OnDisable()
    {
        foreach (var emulator in emulators) {
            emulator.Pause();
            if (emulator.GetComponent<AudioSource>()) {
                emulator.GetComponent<AudioSource>().mute = true;
            }
        }
        if (returnToSnapshot) {
            returnToSnapshot.TransitionTo(.01f);
        }
    }
}
