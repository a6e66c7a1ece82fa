using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Controls;
using UnityEngine.SceneManagement;

public class CycleScenes : MonoBehaviour
{
    private KeyControl _keyControl;

    // Start is called before the first frame update
    void Start()
    {
        _keyControl = Keyboard.current.tabKey;
        // Survives scene loads, so one instance keeps cycling across all scenes: the copy that a
        // scene brings when it is loaded again removes itself.
        if (FindObjectsOfType<CycleScenes>().Length > 1) {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (_keyControl.wasPressedThisFrame) {
            Debug.Log(SceneManager.GetActiveScene().buildIndex);
            Debug.Log(SceneManager.sceneCount);
            // Wraps from the last build index back to 0. The sceneCount logged above counts loaded
            // scenes.
            SceneManager.LoadScene((SceneManager.GetActiveScene().buildIndex + 1) % SceneManager.sceneCountInBuildSettings);            
        }
    }
}
