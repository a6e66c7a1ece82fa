/*
 * Calls the invoker on each frame the audio source isn't playing, using a sibling AudioSource when
 * none is assigned.
 */
using UnityEngine;

public class InvokeOnAudioComplete : Invoker
{
    public AudioSource audioSource;

    private void Start()
    {
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }
    }

    private void Update()
    {
        if (!audioSource.isPlaying)
        {
            InvokeIfAllowed();
        }
    }
}
