/*
 * Stores free text, shown as a multi-line box in the inspector.
 */
using UnityEngine;

public class Notes : MonoBehaviour
{
    [TextArea]
    public string notes;
}
