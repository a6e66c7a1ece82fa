/*
 * SerializableDictionaryBase provides the base types for serializable dictionaries. Its nested
 * Dictionary exposes the constructors of the generic dictionary, including the one that
 * ISerializable deserialization calls. Storage is an empty base for value wrappers.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization;

public abstract class SerializableDictionaryBase
{
    protected SerializableDictionaryBase() { }

    public abstract class Storage { }

    protected class Dictionary<TKey, TValue> : System.Collections.Generic.Dictionary<TKey, TValue>
    {
        public Dictionary() { }
        public Dictionary(IDictionary<TKey, TValue> dict) : base(dict) { }
        public Dictionary(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
