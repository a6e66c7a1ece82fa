/*
 * Steps through fragments in order, wrapping at both ends. In play mode, it waits for the target
 * fragment to prepare. After loadDelay seconds, it solos that fragment and raises onLoadFragment.
 * In edit mode, it skips preparation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Pixelplacement;
using NaughtyAttributes;
using UnityEngine.Events;

[ExecuteInEditMode]
public class Sequencer : MonoBehaviour
{
    public int currentIndex;
    public float loadDelay = 3;
    public Fragment[] fragments;

    public UnityEvent onLoadFragment;

    void Start()
    {
        // Start shows the fragment at the index set in the inspector.
        Goto(currentIndex);
    }

    void Update()
    {
        
    }

    [Button()]
    public void Next()
    {
        Goto((currentIndex + 1) % fragments.Length);
    }

    [Button()]
    public void Previous()
    {
        // Adding the length keeps the result non-negative. From index 0 of 5, (0 - 1 + 5) % 5
        // gives 4.
        Goto((currentIndex - 1 + fragments.Length) % fragments.Length);
    }

    public void Goto(int i)
    {
        if(!Application.isPlaying) {
            OnPrepared(i);
        } else {
            fragments[i].Prepare(() => OnPrepared(i));
        }
    }

    public void RestartGame()
    {
        SceneManager.LoadScene("_Main");
    }

    private void OnPrepared(int i)
    {
        currentIndex = i;
        Utility.SetTimeout(this, SoloCurrent, loadDelay);
    }

    private void SoloCurrent()
    {
        // This step reads currentIndex when the delay ends, not when it was scheduled.
        fragments[currentIndex].Solo();
        onLoadFragment.Invoke();
    }
}
