/*
 * Scrolls a text rect inside its container to follow a player Y value that the emulator reports
 * through the registered SetPlayerY method. The callback turns Y into a fraction t, and Update
 * maps t onto the text's vertical offset.
 */
using System.Globalization;
using UnityEngine;
using UnityHawk;
using NaughtyAttributes;

[ExecuteInEditMode]
public class Apr08 : MonoBehaviour
{
    public Emulator e;

    const float beginningY = 0;
    const float endY = -8600;

    [ReadOnly]
    public float y;
    [ReadOnly]
    public float t;

    public RectTransform container;
    public RectTransform text;

    void OnEnable()
    {
        e.RegisterMethod("SetPlayerY", (yStr) => {
            y = float.Parse(yStr, CultureInfo.InvariantCulture);
            // A Y of -4300 gives t = 0.5. InverseLerp clamps, so Y above 0 gives 0 and Y below
            // -8600 gives 1.
            t = Mathf.InverseLerp(beginningY, endY, y);
            return "xyz";
        });
    }

    // Update is called once per frame
    void Update()
    {
        // d is how much taller the text is than its container, so t = 1 offsets the text by that
        // whole overflow.
        float d = text.rect.height - container.rect.height;
        float p = Mathf.Lerp(0, d, t);
        text.anchoredPosition = new Vector2(0, p);
    }
}
