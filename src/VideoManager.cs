/*
 * Prepares a VideoPlayer from a file in StreamingAssets and, when playOnAwake is set, plays it
 * once after it is prepared. The first Prepare call, from Start or from outside, moves the object
 * to the scene root and hides its Renderer while preparing. Update later restores the parent and
 * the renderer, once the video is prepared and the original parent is active. Update also copies
 * the player's state into the inspector fields and prepares again if the player loses its prepared
 * state after the first preparation finished.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Video;

[RequireComponent(typeof(VideoPlayer))]
public class VideoManager : Preparable
{
    VideoPlayer vp;

    public bool playOnAwake = true;
    public string videoName;
    [SerializeField, Readonly]
    bool alreadyPlayed;
    [SerializeField, Readonly]
    bool isPrepared;
    [SerializeField, Readonly]
    bool isPlaying;
    bool _didResetParent;
    Transform _originalParent;
    bool _beganPrepare;
    bool _didFinishPrepare;
    bool _prevEnabled;

    void Start()
    {
        vp = GetComponent<VideoPlayer>();

        // Start prepares only if no caller has already called Prepare.
        if (!_beganPrepare) {
            Prepare(() => {});
        }

    }

    void Update()
    {
        isPrepared = vp.isPrepared;
        isPlaying = vp.isPlaying;

        // A null original parent means the object started at the root, so nothing has to wait.
        if (vp.isPrepared && !_didResetParent && (_originalParent == null || _originalParent.gameObject.activeInHierarchy)) {
            transform.parent = _originalParent;
            Renderer r = GetComponent<Renderer>();
            if (r) {
                r.enabled = _prevEnabled;
            }
            _didResetParent = true;
        }

        if (playOnAwake && vp.isPrepared && !vp.isPlaying && !alreadyPlayed) {
            vp.Play();
            alreadyPlayed = true;
        }

        if (_didFinishPrepare && !vp.isPrepared) {
            Debug.LogWarning(name + " had to do an unexpected Prepare()");
            vp.Prepare();
        }
    }

    public override void Prepare(System.Action onPrepareComplete)
    {
        // Only the first call prepares. Later calls call back once the video is prepared, at once if
        // it already is.
        if (_beganPrepare) {
            if (vp.isPrepared) {
                onPrepareComplete();
            } else {
                vp.prepareCompleted += (p) => { onPrepareComplete(); };
            }
            return;
        }
        _beganPrepare = true;

        Debug.Log(name + ".Prepare()");


        // vp is fetched here as well because Prepare can run before Start.
        this.vp = GetComponent<VideoPlayer>();
        _originalParent = transform.parent;
        this.vp.prepareCompleted += (vp) => { AfterPrepare(onPrepareComplete); };
        transform.parent = null;
        Renderer r = GetComponent<Renderer>();
        if (r) {
            _prevEnabled = r.enabled;
            r.enabled = false;
        }
        // The player's own playOnAwake is turned off. Playing is left to the check in Update on
        // this component's playOnAwake field.
        this.vp.playOnAwake = false;
        this.vp.url = Path.Combine(Application.streamingAssetsPath, videoName);
        this.vp.Prepare();
    }

    void AfterPrepare(System.Action onPrepareComplete)
    {
        onPrepareComplete();

        // This is set after the callback, so the re-prepare check in Update only applies once the
        // first preparation has finished.
        _didFinishPrepare = true;
    }
}
