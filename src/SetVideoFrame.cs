using UnityEngine;
using UnityEngine.Video;

public class SetVideoFrame : MonoBehaviour
{
    public VideoPlayer video;

    public bool pause;

    public int frame;

    public bool auto;

    int _prevFrame;

    bool _seeking;

    public ulong frameCount => video.frameCount;

    // Start is called before the first frame update
    void Start()
    {
        video.seekCompleted += OnSeekCompleted;
        _seeking = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The pause flag takes effect only once the player is prepared.
        if (video.isPrepared && video.isPlaying && pause) {
            video.Pause();
        }
        if (video.isPrepared && !video.isPlaying && !pause) {
            video.Play();
        }

        if (video.isPrepared) {
            // A changed frame field wins. Auto only seeks on frames where the field is unchanged and
            // no seek is pending.
            if (frame != _prevFrame) {
                SetFrame(frame);
                _prevFrame = frame;
            } else if (auto && !_seeking) {
                // Auto follows game time and wraps at the clip length, e.g. a 10 s clip at 23 s
                // seeks to 3 s.
                SetTime(Mathf.Repeat(Time.time, (float) video.length));
            }
        }
    }

    void SetFrame(int frame) {
        Debug.Log("SetFrame " + frame);
        video.frame = frame;
        _seeking = true;
    }

    void SetTime(float time) {
        // 3 s into a 10 s clip of 300 frames gives frame 90.
        SetFrame((int) ((time / (float) video.length) * video.frameCount));
    }

    void OnSeekCompleted(VideoPlayer vp) {
        _seeking = false;
    }
}
