/*
 * Each frame, Buoyant measures how far the capsule collider overlaps the sea box and pushes the
 * rigidbody against gravity in proportion to that depth and to density. It also blends the
 * rigidbody's drag between airDrag and fluidDrag by how much of the capsule's length is under.
 * Start must cache the components before Update uses them.
 */
using UnityEngine;

public class Buoyant : MonoBehaviour
{
    public BoxCollider sea;
    public float density;
    public float airDrag = 0.5f;
    public float fluidDrag = 5;

    private Rigidbody _rb;
    private CapsuleCollider _collider;
    // Start is called before the first frame update
    void Start()
    {
        _rb = GetComponent<Rigidbody>();
        _collider = GetComponent<CapsuleCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        float distance;
        Vector3 direction;
        Physics.ComputePenetration(sea, 
                                   sea.transform.position, 
                                   sea.transform.rotation,
                                   _collider,
                                   transform.position, 
                                   transform.rotation, 
                                   out direction,
                                   out distance);
        // Physics.gravity normally points down, so the negated product points up: density 2,
        // distance 0.5 and gravity (0, -9.81, 0) give (0, 9.81, 0).
        Vector3 force = -density * distance * Physics.gravity;  // add force based on submerged volume
        Vector3 scale = transform.lossyScale;
        // The capsule's direction (0, 1 or 2) picks the x, y or z scale of its axis: height 2
        // along y with scale.y 1.5 gives a length of 3.
        float volumeMag = scale[_collider.direction] * _collider.height;
        // Mathf.Lerp clamps its t, so 1.5 of 3 submerged gives drag halfway between the two
        // values, and deeper than the full length stays at fluidDrag.
        float drag = Mathf.Lerp(airDrag, fluidDrag, distance / volumeMag);
        _rb.drag = drag;

        _rb.AddForce(force * Time.deltaTime, ForceMode.Force);
    }
}
