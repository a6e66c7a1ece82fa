/*
 * Rotates this object from look or move input. Yaw and pitch are added up, clamped, and applied on
 * top of the starting local rotation.
 */
using UnityEngine;

using StarterAssets;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
    public StarterAssetsInputs inputs;
    public bool useMoveInsteadOfLook;
    
    public float sensitivityX = 0.015f;
    public float sensitivityY = 0.015f;
    public float minimumX = -360F;
    public float maximumX = 360F;
    public float minimumY = -60F;
    public float maximumY = 60F;

    float rotationX = 0F;
    float rotationY = 0F;

    Quaternion _initialRotation;
    
    void Start()
    {
        if (inputs == null)
        {
            inputs = FindObjectOfType<StarterAssetsInputs>();
        }
        
        // Frozen so physics doesn't also turn the body.
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
        _initialRotation = transform.localRotation;
    }

    void Update()
    {
        Vector2 value = useMoveInsteadOfLook ? inputs.move : inputs.look;
        // Input is added each frame without Time.deltaTime, so look.x 100 at 0.015 adds 1.5
        // degrees.
        rotationX += value.x * sensitivityX;
        rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);
        
        rotationY += value.y * sensitivityY;
        rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

        // Pitch is negated because a positive Euler x tilts down, so positive input looks up.
        transform.localRotation = _initialRotation * Quaternion.Euler(-rotationY, rotationX, 0);
    }
}
