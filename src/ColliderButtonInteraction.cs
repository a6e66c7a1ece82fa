/*
 * Makes the attached collider a trigger, both when the component is reset in the editor and on
 * Awake.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class ColliderButtonInteraction : MonoBehaviour
{
    void Reset()
    {
        this.GetComponent<Collider>().isTrigger = true;
    }

    void Awake()
    {
        this.GetComponent<Collider>().isTrigger = true;
    }
}
