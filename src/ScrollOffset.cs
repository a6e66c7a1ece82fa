using UnityEngine;

public class ScrollOffset : MonoBehaviour
{
    public Renderer r;
    public float rate;

    // Start is called before the first frame update
    void Start()
    {
        r = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Scrolls upward by rate per second. r.material gives this renderer its own material copy.
        r.material.SetTextureOffset("_MainTex", Time.time * rate * Vector2.up);
    }
}
