using UnityEngine;

public class Jul17TitleScreen : MonoBehaviour
{
    public Sequencer sequencer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Every left click advances the sequencer one step.
        if (Input.GetMouseButtonDown(0)) {
            sequencer.Next();
        }
    }
}
