using UnityEditor;
using UnityEngine;

/// <summary>
/// Draws a [ReadonlyWhenPlaying] field greyed out while the game is playing.
/// </summary>
[CustomPropertyDrawer(typeof(ReadonlyWhenPlayingAttribute))]
public class ReadonlyWhenPlayingDrawer : ReadonlyDrawer
{
    protected override bool IsReadonly => Application.isPlaying;
}
