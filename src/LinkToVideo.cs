using UnityEngine;
using UnityEngine.Video;

public class LinkToVideo : MonoBehaviour
{
    public VideoPlayer video;
    public GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // APIOnly hands frames only to code, so the object is shown only while the player renders
        // somewhere.
        bool active = video.renderMode != VideoRenderMode.APIOnly;
        // The guard avoids calling SetActive on every frame.
        if (obj.activeSelf != active) {
            obj.SetActive(active);
        }
    }
}
