/*
 * Follows the target in X and Z with a dead zone. The object keeps its starting offset and only
 * moves once it drifts beyond maxSeparation.
 */
using UnityEngine;

public class LazyFollow : MonoBehaviour
{
    public Transform target;
    public Vector2 maxSeparation;
    public float smoothTime = 0.01f;

    float xVel, zVel;
    Vector3 offset;

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.white;

        // The drawn box is the area the target can move in, at the target's height, before this
        // object starts to follow.
        Vector3 tlf = transform.position - offset;
        tlf.y = target.position.y;
        
        Gizmos.DrawWireCube(tlf, new Vector3(2 * maxSeparation.x, 0, 2 * maxSeparation.y));
    }

    void Start()
    {
        offset = transform.position - target.position;
    }

    void Update()
    {
        Vector3 pos = transform.position;
        Vector3 target = this.target.position + offset;

        // For example, with zone centre x 10, maxSeparation.x 2 and own x 13, the clamp gives 12
        // and SmoothDamp eases towards it. Inside the zone the clamp returns pos unchanged, so
        // nothing moves.
        float clampedX = Mathf.Clamp(pos.x, target.x - maxSeparation.x, target.x + maxSeparation.x);
        pos.x = Mathf.SmoothDamp(pos.x, clampedX, ref xVel, smoothTime);

        float clampedZ = Mathf.Clamp(pos.z, target.z - maxSeparation.y, target.z + maxSeparation.y);
        pos.z = Mathf.SmoothDamp(pos.z, clampedZ, ref zVel, smoothTime);
        
        transform.position = pos;
    }
}
