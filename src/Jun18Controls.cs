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
        // A is sent as released on the frame the key goes down and as held on every frame the key
        // is up. Held frames send nothing.
        if (Input.GetKeyDown(key)) {
            inputProvider.AddInputEvent(new InputEvent() { keyName = "A", isPressed = false });
        }
        else if (!Input.GetKey(key)) {
            inputProvider.AddInputEvent(new InputEvent() { keyName = "A", isPressed = true });
        }
    }
}
