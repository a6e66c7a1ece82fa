using UnityEngine;
using UnityHawk;

public class Jun18Controls : MonoBehaviour
{
    public InputProvider inputProvider;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public KeyCode key;

    // Update is called once per frame
    void Update()
    {
        // A is sent as pressed on the frame the key goes down and as released on the frame it comes
        // up. Held frames send nothing.
        if (Input.GetKeyDown(key)) {
            inputProvider.AddInputEvent(new InputEvent() { keyName = "A", isPressed = true });
        }
        else if (Input.GetKeyUp(key)) {
            inputProvider.AddInputEvent(new InputEvent() { keyName = "A", isPressed = false });
        }
    }
}
