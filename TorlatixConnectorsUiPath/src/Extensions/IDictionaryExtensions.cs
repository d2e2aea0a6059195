using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Torlatix.Connectors.UiPath.Extensions {
    internal static class IDictionaryExtensions {
        /// <summary>
        /// Gets the value associated with the specified key. If the key is missing, returns null.
        /// </summary>
        public static string GetStringValue<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key) {
            TValue value;
            // A key that is present but mapped to null also yields null, so null alone does not
            // tell a missing key from a null value.
            return !source.TryGetValue(key, out value) ? null : value?.ToString();
        }

        /// <summary>
        /// Gets the value associated with the specified key and tries to cast it into <see cref="TCastedValue"/>.
        /// If the key is missing or value casting can't be performed, returns false and sets <see cref="result"/>
        /// to default.
        /// </summary>
        public static bool TryGetCastedValue<TKey, TCastedValue>(
            this IDictionary<TKey, object> source,
            TKey key,
            out TCastedValue result
        ) {
            object value;
            if (!source.TryGetValue(key, out value)) {
                result = default(TCastedValue);
                return false;
            }

            try {
                // This is an unboxing or reference cast, not a conversion: a boxed int read as
                // long fails and returns false.
                result = (TCastedValue) value;
                return true;
            }
            catch {
                result = default(TCastedValue);
                return false;
            }
        }

        /// <summary>
        /// Serializes a dictionary into JSON.
        /// </summary>
        public static string Serialize<TKey, TValue>(this IDictionary<TKey, TValue> source) {
            return JsonConvert.SerializeObject(source);
        }

        /// <summary>
        /// Clones a dictionary. Returns a shallow copy.
        /// </summary>
        public static IDictionary<TKey, TValue> Clone<TKey, TValue>(
            this IDictionary<TKey, TValue> originalDictionary
        ) {
            // Keys and values are copied by reference; a custom key comparer on the source is not
            // carried over to the copy.
            return originalDictionary.ToDictionary(pair => pair.Key, pair => pair.Value);
        }
    }
}
