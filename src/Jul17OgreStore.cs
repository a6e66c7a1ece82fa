/*
 * Shows the texture for the item id last reported through the SetItemId callback, looking it up in
 * itemImages every frame, also in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityHawk;

[ExecuteInEditMode]
public class Jul17OgreStore : MonoBehaviour {
    public Emulator emulator;
    public RawImage targetImage;
    public SerializableDictionary<int, Texture> itemImages;
    [SerializeField, Readonly] private int selectedItemId;

    private void OnEnable() {
        emulator.RegisterLuaCallback("SetItemId", (id) => {
            selectedItemId = int.Parse(id);
            return "xxx";
        });
    }

    void Update() {
        targetImage.texture = itemImages[selectedItemId];
    }
}
