/*
 * Grows while hovered. Hover must be called every frame, because LateUpdate applies the large or
 * small scale and then clears the flag.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class ClickableSphere : MonoBehaviour
{
    public Fragment target;
    public float largeScale = .18f, smallScale = .17f;
    [SerializeField, Readonly]
    private bool isHovering;
    
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void LateUpdate()
    {
        transform.localScale = (isHovering ? largeScale : smallScale) * Vector3.one;
        isHovering = false;
    }

    public void Hover()
    {
        isHovering = true;
    }
}
