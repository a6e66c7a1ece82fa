// Stand-in for the Unity editor's inspector API (UnityEditor): property drawers and the fields they
// draw. PropertyField draws nothing; it keeps whether the GUI was enabled when it drew.
using System;
using UnityEngine;

namespace UnityEditor
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class CustomPropertyDrawer : Attribute
    {
        public readonly Type type;
        public CustomPropertyDrawer(Type type) { this.type = type; }
    }

    public class SerializedProperty
    {
        /// Whether the GUI was enabled when this property was last drawn.
        public bool drawnEnabled;
    }

    public abstract class PropertyDrawer
    {
        public virtual void OnGUI(Rect position, SerializedProperty property, GUIContent label) { }
        public virtual float GetPropertyHeight(SerializedProperty property, GUIContent label) => 18;
    }

    public static class EditorGUI
    {
        public static bool PropertyField(Rect position, SerializedProperty property, GUIContent label, bool includeChildren = false)
        {
            property.drawnEnabled = GUI.enabled;
            return false;
        }

        public static float GetPropertyHeight(SerializedProperty property, GUIContent label, bool includeChildren = true) => 18;
    }
}
