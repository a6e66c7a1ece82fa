/*
 * Provides extension methods that drop one component of a Vector3: (1, 2, 3).XZ() gives (1, 3).
 */
using UnityEngine;


static class Vec3 {
    public static Vector2 XY(this Vector3 v) {
        return new Vector2(v.x, v.y);
    }
    public static Vector2 XZ(this Vector3 v) {
        return new Vector2(v.x, v.z);
    }
    public static Vector2 YZ(this Vector3 v) {
        return new Vector2(v.y, v.z);
    }
}
