/*
 * Spins a rigidbody from the move input each frame, with angular drag that falls as spin speed
 * rises.
 */
using UnityEngine;
using StarterAssets;

public class TorqueController : MonoBehaviour
{
    public Rigidbody rb;
    public StarterAssetsInputs inputs;

    public float torque = 100f;

    public float maxAngularVelocity = 999;
    public float referenceAngularVelocity = 100;

    public float angularDragAtZero = 1;
    public float angularDragAtReference = 0.2f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        rb.maxAngularVelocity = maxAngularVelocity;

        // With the defaults, a speed of 50 gives p 0.5 and a drag of 0.6. InverseLerp clamps p at
        // 1, so above the reference speed the drag stays at 0.2.
        float p = Mathf.InverseLerp(0, referenceAngularVelocity, rb.angularVelocity.magnitude);
        rb.angularDrag = Mathf.LerpUnclamped(angularDragAtZero, angularDragAtReference, p);

        // Horizontal input turns the body about the up axis and vertical input about the left
        // axis. Time.deltaTime scales the torque by the frame time.
        rb.AddTorque(
            + Vector3.up * -inputs.move.x * torque * Time.deltaTime 
            + Vector3.left * -inputs.move.y * torque * Time.deltaTime);
    }
}
