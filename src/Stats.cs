using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour
{
    public float deltaTime;
    public float fps;
    public float updatePeriod;
    public Text text;

    float lastUpdate = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only one frame's delta is sampled every updatePeriod seconds, so the shown FPS is a
        // single-frame value, not an average.
        if(Time.time - lastUpdate > updatePeriod) {
            lastUpdate = Time.time;
            deltaTime = Time.deltaTime;
            fps = 1.0f / deltaTime;
            if(text) {
                text.text = "FPS: " + fps.ToString();
            }
        }
    }
}
