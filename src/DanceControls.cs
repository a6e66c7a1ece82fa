/*
 * Rhythm meter. Value decays steadily and gains bumpAmount only when the left and right arrows are
 * pressed in turn. Each bump punches the UI's scale, and the UI shows the truncated value.
 */
using DG.Tweening;
using NaughtyAttributes;
using UnityEngine;

public class DanceControls : MonoBehaviour
{
    public SetGloverUI setGloverUI;
    public Transform gloverUITransform;
    
    public float bumpAmount = 1, decreaseAmount = .5f;
    public float punch = 1, punchDuration = 1, punchVibrato = 10, punchElastic = 1;
    bool lastPressedLeft = false;
    
    [ReadOnly] 
    public float value;
    
    void OnEnable()
    {
        value = 0;
    }
    
    void Update()
    {
        value -= decreaseAmount * Time.deltaTime;
        
        bool bump = false;
        // Starts out expecting left, so the first valid press must be LeftArrow. Pressing the same
        // arrow again adds nothing.
        if (Input.GetKeyDown(KeyCode.LeftArrow) && lastPressedLeft == false)
        {
            lastPressedLeft = true;
            bump = true;
        } else if (Input.GetKeyDown(KeyCode.RightArrow) && lastPressedLeft == true)
        {
            lastPressedLeft = false;
            bump = true;
        }
        
        if (bump)
        {
            value += bumpAmount;
            gloverUITransform.DOPunchScale(punch * Vector3.one, punchDuration, (int)punchVibrato, punchElastic);
        }

        value = Mathf.Max(0, value);
        // For example, with bump 1 and decay 0.5 per second, value is 0.25 after 1.5 s and the UI
        // shows 0.
        setGloverUI.value = (int)value;
    }
}
