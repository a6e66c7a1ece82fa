using UnityEngine;

public class PerlinRotation : MonoBehaviour
{
    public Vector3 axis1 = Vector3.up;
    public Vector3 axis2 = Vector3.right;
    public float scale = 1;
    public float timescale = 1;

    private Quaternion _initRotation;

    // Start is called before the first frame update
    void Start()
    {
        _initRotation = transform.localRotation;
    }

    // Update is called once per frame
    void Update()
    {
        // These are angles in degrees, centred on the start pose: scale 10 gives roughly -5 to 5
        // degrees.
        float x = scale * (Mathf.PerlinNoise(Time.time * timescale, 0) - 0.5f);
        float y = scale * (Mathf.PerlinNoise(Time.time * timescale, -1000) - 0.5f);

        transform.localRotation = _initRotation * Quaternion.AngleAxis(x,axis1) * Quaternion.AngleAxis(y, axis2);
    }
}
