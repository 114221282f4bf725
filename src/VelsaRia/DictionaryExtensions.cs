using System.Collections.Generic;

namespace VelsaRia
{
    internal static class DictionaryExtensions
    {
        /// <summary>
        /// Adds the key or replaces its value.
        /// </summary>
        internal static void Set<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }

        /// <summary>
        /// The value, or default when the key is missing.
        /// </summary>
        internal static TValue Get<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.TryGetValue(key, out var value) ? value : default;
        }
    }
}
