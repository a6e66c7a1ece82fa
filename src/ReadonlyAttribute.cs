/*
 * Empty marker attribute. ClickableSphere tags its isHovering field with it.
 */
using UnityEngine;

public class ReadonlyAttribute : PropertyAttribute
{
}
