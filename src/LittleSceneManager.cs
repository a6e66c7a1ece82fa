/*
 * Treats the GameObjects in scenes as scenes. Loading one activates it and deactivates every other
 * entry.
 */
using UnityEngine;

public class LittleSceneManager : MonoBehaviour
{
    public static LittleSceneManager singleton;
    public GameObject[] scenes;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// This overload matches by name. If no entry has that name, all entries end up inactive.
    /// Entries that share the name are all activated.
    /// </summary>
    public void LoadScene(string sceneName) {
        foreach(GameObject scene in scenes) {
            if(scene.name == sceneName) {
                scene.SetActive(true);
            } else {
                scene.SetActive(false);
            }
        }
    }

    /// <summary>
    /// This overload matches by reference, so only the very object passed in is activated.
    /// </summary>
    public void LoadScene(GameObject obj) {
        foreach (GameObject scene in scenes) {
            if (obj == scene) {
                scene.SetActive(true);
            } else {
                scene.SetActive(false);
            }
        }
    }
}
