using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class RestartScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // isPressed is true on every frame the key is held, so holding R reloads repeatedly.
        if(Keyboard.current.rKey.isPressed) {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
