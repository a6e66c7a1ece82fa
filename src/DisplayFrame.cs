using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class DisplayFrame : MonoBehaviour
{
    public VideoPlayer video;
    public Animation animation;
    public string stateName;
    public UnityEngine.UI.Text text;

    AnimationState _state;

    // Start is called before the first frame update
    void Start()
    {
        _state = animation[stateName];

    }

    // Update is called once per frame
    void Update()
    {
        // Shows the playback time to one decimal above the frame index, e.g. "12.3" then "369".
        text.text = string.Format("{0:N1}\n{1}", video.time, video.frame);
    }
}
