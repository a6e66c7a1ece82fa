/*
 * Declares closed, [Serializable] subclasses of the generic serializable dictionary and hash set,
 * so that Unity can store fields of these concrete types.
 */
using System;
using UnityEngine;

[Serializable]
public class StringStringDictionary : SerializableDictionary<string, string> { }
[Serializable]
public class ObjectColorDictionary : SerializableDictionary<UnityEngine.Object, Color> { }
/// <summary>
/// Color[] is wrapped in a Storage type so arrays can be dictionary values, because Unity does not
/// serialize arrays of arrays.
/// </summary>
[Serializable]
public class ColorArrayStorage : SerializableDictionary.Storage<Color[]> { }
[Serializable]
public class StringColorArrayDictionary : SerializableDictionary<string, Color[], ColorArrayStorage> { }
[Serializable]
public class MyClass {
    public int i;
    public string str;
}
[Serializable]
public class QuaternionMyClassDictionary : SerializableDictionary<Quaternion, MyClass> { }
[Serializable]
public class StringHashSet : SerializableHashSet<string> { }
