/*
 * Shows NPC dialogue from a JSON script, driven by two methods the emulator calls: one sets the
 * speaking NPC id, the other reports a character count whose drop marks a new line. Update looks
 * up the current line for the chosen language and, in play mode, shows or hides the panel after a
 * delay whenever the line index changes.
 */
using NaughtyAttributes;
using TMPro;
using UnityEngine;
using UnityHawk;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

[ExecuteInEditMode]
public class Apr09Dialogue : MonoBehaviour {
    public Emulator emulator;
    public Language language;
    public float englishFontSize = 17f;
    public float chineseFontSize = 20f;
    public TextAsset script;
    private JObject _script;
    public GameObject textPanel;
    public TMP_Text text;
    [ReadOnly, SerializeField]
    private string npcId;
    [ReadOnly, SerializeField]
    private int charCount;
    [ReadOnly, SerializeField]
    private int lineIndex;
    [ReadOnly, SerializeField]
    private int prevLineIndex;
    public float preDelay;
    public float postDelay;

    private void OnEnable() {
        lineIndex = -1;
        emulator.RegisterMethod("SetNpcId", npcId => {
            // The id is replaced only when it is "0" or no line has started, so a new id arriving
            // mid-conversation waits until the dialogue resets.
            if (npcId == "0" || lineIndex == -1) {
                this.npcId = npcId;
            }
            return "xyz";
        });
        emulator.RegisterMethod("SetCharCount", charCountStr => {
            int charCount = int.Parse(charCountStr);
            // A count lower than the previous one means a new line began; e.g. 42 then 3 moves
            // lineIndex from -1 to 0.
            if (charCount < this.charCount) {
                lineIndex++;
            }
            this.charCount = charCount;
            return "xyz";
        });
        ReloadScript();
        SetDialogue(null);
    }

    [Button]
    private void ReloadScript() {
        _script = JObject.Parse(script.text);
    }

    private void Update() {
        string dialogue;
        if (npcId == "0") {
            dialogue = null;
            lineIndex = -1;
        } else if (_script.ContainsKey(npcId)) {
            // Each NPC id maps to an object whose "chinese" or "english" array is indexed by
            // lineIndex.
            JToken lines = _script[npcId][language == Language.Chinese ? "chinese" : "english"];
            dialogue = lineIndex == -1 ? null : lines[lineIndex].ToString();
        } else {
            Debug.LogError("No dialogue for npc " + npcId);
            dialogue = null;
        }

        if (Application.isPlaying) {
            if (prevLineIndex != lineIndex) {
                Utility.SetTimeout(this, () => {
                    SetDialogue(dialogue);
                }, prevLineIndex == -1 ? preDelay : postDelay);
                prevLineIndex = lineIndex;
                
            }
        }
    }

    private void SetDialogue(string dialogue) {
        Debug.Log("SetDialogue " + dialogue);
        text.text = dialogue;
        text.fontSize = language == Language.Chinese ? chineseFontSize : englishFontSize;
        textPanel.SetActive(dialogue != null);
    }

    public enum Language {
        Chinese,
        English
    }
}
