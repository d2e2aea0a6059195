using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Text;

namespace Torlatix.Connectors.UiPath.Orchestrator.Extensions
{
	internal static class StringExtensions
	{
		/// <summary>
		/// Converts provided string to content for UiPath's odata requests.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <returns>The string content. Uses UTF8 encoding and content type is 'application/json'</returns>
		public static StringContent ToStringContent(this string source)
		{
			return new StringContent(source, Encoding.UTF8, "application/json");
		}

		public static T Deserialize<T>(this string source)
		{
			return JsonConvert.DeserializeObject<T>(source);
		}

		/// <summary>
		/// Checks if given string is in JSON format.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <returns>Indication whether given string is in JSON format.</returns>
		public static bool IsJson(this string source)
		{
			try
			{
				// Only malformed JSON yields false; other exceptions from parsing pass to the
				// caller.
				JToken.Parse(source);
			}
			catch (JsonReaderException)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Gets json value from the given string.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="jsonKey">The json key.</param>
		/// <returns>Json value stored under provided key.</returns>
		/// <exception cref="JsonException">If desired value not found.</exception>
		public static string GetJsonValue(this string source, string jsonKey)
		{
			// A missing key and a key holding JSON null both end in the exception below.
			var token = JToken.Parse(source).Value<string>(jsonKey);
			if (token == null)
			{
				throw new JsonException("Failed to get value from server response.");
			}

			return token;
		}

		/// <summary>
		/// Modifies the string according to Base64 specification to be URL safe string.
		/// <para>
		/// As defined in:
		/// https://tools.ietf.org/html/rfc4648
		/// base64url encoding:
		/// </para>
		/// <para>
		/// 1. '+' -&gt; '-'
		/// 2. '/' -&gt; '_'
		/// 3. padding ('=' character) has to be omitted.
		/// </para>
		/// </summary>
		/// <param name="base64String">The BASE64 string.</param>
		/// <returns>Converted string</returns>
		public static string Base64MakeUrlSafe(this string base64String)
		{
			var padding = new[] { '=' };
			// Example: "ab+/cd==" becomes "ab-_cd".
			return base64String.TrimEnd(padding)
				.Replace('+', '-')
				.Replace('/', '_');
		}
	}
}
