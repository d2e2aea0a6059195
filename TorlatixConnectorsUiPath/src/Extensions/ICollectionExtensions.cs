/*
 * Adds a JSON serialization extension for any sequence, built on Newtonsoft.Json with settings
 * created on each call.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Torlatix.Connectors.UiPath.Extensions {
    internal static class ICollectionExtensions {
        /// <summary>
        /// Serializes a collection into JSON.
        /// </summary>
        public static string Serialize<T>(this IEnumerable<T> source) {
            // Ignore drops null-valued properties of serialized objects, while the dictionary
            // Serialize keeps them.
            return JsonConvert.SerializeObject(
                source,
                new JsonSerializerSettings {
                    NullValueHandling = NullValueHandling.Ignore
                }
            );
        }
    }
}
