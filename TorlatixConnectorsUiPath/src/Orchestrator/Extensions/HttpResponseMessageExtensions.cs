using Torlatix.Connectors.UiPath.Orchestrator.Exceptions;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using System.Net;
using System.Net.Http;

namespace Torlatix.Connectors.UiPath.Orchestrator.Extensions
{
	internal static class HttpResponseMessageExtensions
	{
		/// <summary>
		/// Gets the HTTP response message content.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <returns>The HTTP response message content in case of
		/// success code. Otherwise the exception.</returns>
		/// <exception cref="HttpFailureException">If Http request returned
		/// non success code. The exception will be thrown with parsed response
		/// content message <seealso cref="Error.Message"/>.</exception> 
		public static string GetContent(this HttpResponseMessage source)
		{
			if (source.IsSuccessStatusCode)
			{
				// The success path returns the body as is; parsing it is left to the caller.
				return source.Content.ReadAsStringAsync().Result;
			}

			// Content may be null on a failed response, so every step after this one must allow a
			// null string.
			string content = source.Content?.ReadAsStringAsync()?.Result;

			// If successful code not returned, but there is a content, contains
			// 'message' property and the entire content is in json format.
			// Extract 'message' property and throw an exceptoin.
			if (content != null &&
				content.IsJson() &&
				content.Deserialize<Error>() is Error error &&
				!string.IsNullOrWhiteSpace(error.Message))
			{
				throw new HttpFailureException(source.StatusCode, source.ReasonPhrase, error.FullMessage);
			}

			// If the forbidden code is returned from authentication API, pats error description and throw an exception.
			if (source.StatusCode == HttpStatusCode.Forbidden
			    && content != null && content.IsJson()
			    && content.Deserialize<AuthenticationResponse>()?.Error is AuthenticationError authError)
			{
				throw new HttpFailureException(
					source.StatusCode,
					source.ReasonPhrase,
					$"{authError.Message} {authError.Details} Error code: {authError.Code}. Make sure that user has the following rights: 'Queues: View', 'Transactions: Create', 'Units: View'.");
			}


			// Fallback when the body is empty, is not JSON, or gives no message.
			throw new HttpFailureException(source.StatusCode, source.ReasonPhrase);
		}
	}
}
