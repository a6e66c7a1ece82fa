/*
 * Ticking copy in the inspector copies local position, rotation and scale from one hierarchy onto
 * another a single time, matching children by name.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CopyTransformsRecursive : MonoBehaviour
 {
    public Transform copyFrom;
    public Transform copyTo;
    public bool copy;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (copy)
        {
            Copy(copyFrom, copyTo);
            // Cleared so the copy runs once for each tick of the box.
            copy = false;
        }
    }

    void Copy(Transform from, Transform to)
    {
        CopyTransform(from, to);
        foreach (Transform child in from)
        {
            // Find matches a direct child by name. If there is none, a warning is logged and that
            // whole subtree is skipped.
            Transform toChild = to.Find(child.name);
            if(toChild)
            {
                Copy(child, toChild);
            }
            else
            {
                Debug.LogWarning("Expected child of " + to.name + " named " + child.name);
            }
        }
    }

    void CopyTransform(Transform from, Transform to)
    {
        to.localPosition = from.localPosition;
        to.localRotation = from.localRotation;
        to.localScale = from.localScale;
    }
}
