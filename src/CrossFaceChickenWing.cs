/*
 * Shows one emulator and its matching text at a time from parallel arrays, chosen by currentI.
 * OnEmulatorsReady hides every entry and then shows the current one. After that, Update hides the
 * previous index and shows the new one whenever currentI changes. Hiding pauses the emulator,
 * disables its CaptureTexture and deactivates its text, and showing reverses each step.
 */
using UnityEngine;
using UnityHawk;
using Plundertools;

public class CrossFaceChickenWing : MonoBehaviour
{
    public Emulator[] emulators;
    public GameObject[] texts;
    [SerializeField, Readonly]
    int prevI;
    public int currentI;

    // Start is called before the first frame update
    void Start()
    {
        currentI = 0;
    }

    public void OnEmulatorsReady() {
        // texts must be at least as long as emulators, because the same index is used for both.
        for (int i = 0; i < emulators.Length; i++) {
            Hide(i);
        }
        Show(currentI);
    }

    // Update is called once per frame
    void Update()
    {
        if (prevI != currentI) {
            Hide(prevI);
            Show(currentI);
            prevI = currentI;
        }
    }

    public void Hide(int i) {
        emulators[i].GetComponent<CaptureTexture>().enabled = false;
        emulators[i].Pause();
        texts[i].SetActive(false);
    }

    public void Show(int i) {
        emulators[i].GetComponent<CaptureTexture>().enabled = true;
        emulators[i].Unpause();
        texts[i].SetActive(true);
    }
}
