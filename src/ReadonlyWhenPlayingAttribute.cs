/*
 * Empty marker attribute with no data; only its type marks a field.
 */
using UnityEngine;

public class ReadonlyWhenPlayingAttribute : PropertyAttribute
{
}
