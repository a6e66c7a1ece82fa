/*
 * Static helpers for a delayed call run as a coroutine on a given MonoBehaviour, for random points
 * inside bounds or on a rectangle's edge, and for two ways of building 3D noise from Unity's 2D
 * Perlin noise.
 */
using System;
using System.Collections;
using UnityEngine;

public static class Utility
{
    /// <summary>
    /// The coroutine belongs to mb, so the action does not run if mb is destroyed or its object is
    /// deactivated first. The wait uses scaled time.
    /// </summary>
    public static void SetTimeout(MonoBehaviour mb, Action action, float seconds)
    {
        mb.StartCoroutine(_SetTimeout(action, seconds));
    }

    static IEnumerator _SetTimeout(Action action, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }

    public static Vector3 RandomPointInBounds(Bounds bounds) {
        return new Vector3(
            UnityEngine.Random.Range(bounds.min.x, bounds.max.x),
            UnityEngine.Random.Range(bounds.min.y, bounds.max.y),
            UnityEngine.Random.Range(bounds.min.z, bounds.max.z)
        );
    }

    public static Vector2 RandomPointOnRectPerimeter(Rect rect)
    {
        // The perimeter is unrolled into one line, walked from the bottom-left corner along the
        // bottom, up the right edge, leftward along the top and down the left edge. For a 4 by 2
        // rect the perimeter is 12, and a pick of 7 falls 1 unit into the top edge, giving the
        // point (max.x - 1, max.y).
        float perimeter = 2 * (rect.width + rect.height);
        float randomPoint = UnityEngine.Random.Range(0f, perimeter);
        Vector2 point;

        if (randomPoint < rect.width)
        {
            // Bottom edge
            point = rect.min + randomPoint * Vector2.right;
        }
        else if (randomPoint < rect.width + rect.height)
        {
            // Right edge
            randomPoint -= rect.width;
            point = rect.min + rect.width * Vector2.right + randomPoint * Vector2.up;
        }
        else if (randomPoint < 2 * rect.width + rect.height)
        {
            // Top edge
            randomPoint -= (rect.width + rect.height);
            point = rect.max - randomPoint * Vector2.right;
        }
        else
        {
            // Left edge
            randomPoint -= (2 * rect.width + rect.height);
            point = rect.min + (rect.height - randomPoint) * Vector2.up;
        }

        return point;
    }

    public static float PerlinNoise3D_2(float x, float y, float z)
    {
        // Without these offsets, equal inputs would make all six pairs sample the same point.
        y += 1;
        z += 2;
        float xy = _perlin3DFixed(x, y);
        float xz = _perlin3DFixed(x, z);
        float yz = _perlin3DFixed(y, z);
        float yx = _perlin3DFixed(y, x);
        float zx = _perlin3DFixed(z, x);
        float zy = _perlin3DFixed(z, y);
        // Each factor is sin(π·n). It is 1 when the noise n is 0.5 and near 0 when n is near 0 or
        // 1, so the product of six factors tends toward small values.
        return xy * xz * yz * yx * zx * zy;
    }

    static float _perlin3DFixed(float a, float b)
    {
        return Mathf.Sin(Mathf.PI * Mathf.PerlinNoise(a, b));
    }

    public static float PerlinNoise3D(float x, float y, float z)
	{
		float xy = Mathf.PerlinNoise(x, y);
		float xz = Mathf.PerlinNoise(x, z);
		float yz = Mathf.PerlinNoise(y, z);
		float yx = Mathf.PerlinNoise(y, x);
		float zx = Mathf.PerlinNoise(z, x);
		float zy = Mathf.PerlinNoise(z, y);
		// Averaging all six ordered pairs uses both argument orders for each pair of axes. The
		// result stays in about the same range as Mathf.PerlinNoise.
		return (xy + xz + yz + yx + zx + zy) / 6;
	}
}
