using UnityEngine;

public class PerlinMovement : MonoBehaviour
{
    public Vector3 axis1 = Vector3.up;
    public Vector3 axis2 = Vector3.right;
    public float scale = 1;
    public float timescale = 1;

    private Vector3 _initPosition;

    // Start is called before the first frame update
    void Start()
    {
        _initPosition = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // The -1000 offset on the second sample decorrelates the two axes, and subtracting 0.5
        // centres each one on roughly zero.
        float x = Mathf.PerlinNoise(Time.time * timescale, 0) - 0.5f;
        float y = Mathf.PerlinNoise(Time.time * timescale, -1000) - 0.5f;

        transform.localPosition = _initPosition + scale * (x * axis1 + y * axis2);
    }
}
