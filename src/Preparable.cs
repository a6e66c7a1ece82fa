/*
 * Preparable is the base for components that do setup, possibly over several frames, and must
 * invoke the callback once when they finish.
 */
using UnityEngine;

public abstract class Preparable : MonoBehaviour
{
    public abstract void Prepare(System.Action onPrepareComplete);
}
