/*
 * Formats arrays and dictionaries as text for logging, in braces with items joined by ", ". A null
 * collection, element or value is written as "null".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Object = UnityEngine.Object;
using Newtonsoft.Json;
using UnityEngine;

public static class DebugUtils {
    public static string ToString(System.Array array) {
        if (array == null) {
            return "null";
        }
        return "{" + string.Join(", ", array.Cast<object>().Select(o => o?.ToString() ?? "null").ToArray()) + "}";
    }
    public static string ToString<TKey, TValue>(Dictionary<TKey, TValue> dict) {
        if (dict == null) {
            return "null";
        }
        // Only the value needs a null check, since Dictionary rejects null keys. For example,
        // {"a":1,"b":null} prints as {a:1, b:null}.
        return "{" + string.Join(", ", dict.Select(kvp => kvp.Key.ToString() + ":" + (kvp.Value?.ToString() ?? "null")).ToArray()) + "}";
    }
}
