using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps its pairs in a dictionary, and copies them to serialised arrays before the host saves and
/// back after it loads. Values go through a storage type, so array values can be wrapped.
/// </summary>
[Serializable]
public abstract class SerializableDictionaryBase<TKey, TValue, TValueStorage> : SerializableDictionaryBase, ISerializationCallbackReceiver
{
    Dictionary<TKey, TValue> m_dict = new Dictionary<TKey, TValue>();
    [SerializeField]
    TKey[] m_keys;
    [SerializeField]
    TValueStorage[] m_values;

    protected abstract TValue GetValue(TValueStorage[] storage, int i);
    protected abstract void SetValue(TValueStorage[] storage, int i, TValue value);

    public TValue this[TKey key]
    {
        get { return m_dict[key]; }
        set { m_dict[key] = value; }
    }

    public bool ContainsKey(TKey key) => m_dict.ContainsKey(key);

    public void OnAfterDeserialize()
    {
        m_dict.Clear();
        for (int i = 0; i < m_keys.Length; i++) {
            m_dict[m_keys[i]] = GetValue(m_values, i);
        }
    }

    public void OnBeforeSerialize()
    {
        m_keys = new TKey[m_dict.Count];
        m_values = new TValueStorage[m_dict.Count];
        int i = 0;
        foreach (var pair in m_dict) {
            m_keys[i] = pair.Key;
            SetValue(m_values, i, pair.Value);
            i++;
        }
    }
}

public static class SerializableDictionary
{
    /// <summary>
    /// Wraps a value the host can't serialise in an array directly, such as an array.
    /// </summary>
    [Serializable]
    public class Storage<T> : SerializableDictionaryBase.Storage
    {
        public T data;
    }
}

[Serializable]
public class SerializableDictionary<TKey, TValue> : SerializableDictionaryBase<TKey, TValue, TValue>
{
    protected override TValue GetValue(TValue[] storage, int i) => storage[i];
    protected override void SetValue(TValue[] storage, int i, TValue value) => storage[i] = value;
}

[Serializable]
public class SerializableDictionary<TKey, TValue, TValueStorage> : SerializableDictionaryBase<TKey, TValue, TValueStorage>
    where TValueStorage : SerializableDictionary.Storage<TValue>, new()
{
    protected override TValue GetValue(TValueStorage[] storage, int i) => storage[i].data;
    protected override void SetValue(TValueStorage[] storage, int i, TValue value) => storage[i] = new TValueStorage { data = value };
}

/// <summary>
/// A set of keys, serialised through the same arrays as the dictionaries.
/// </summary>
[Serializable]
public class SerializableHashSet<T> : SerializableDictionaryBase<T, bool, bool>
{
    public void Add(T key) => this[key] = true;
    public bool Contains(T key) => ContainsKey(key);

    protected override bool GetValue(bool[] storage, int i) => true;
    protected override void SetValue(bool[] storage, int i, bool value) => storage[i] = value;
}
