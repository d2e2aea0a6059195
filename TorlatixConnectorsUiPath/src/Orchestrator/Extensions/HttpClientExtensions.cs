using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using System.Net.Http;
using System.Threading.Tasks;

namespace Torlatix.Connectors.UiPath.Orchestrator.Extensions
{
	internal static class HttpClientExtensions
	{
		private const int TooManyRequestsStatusCode = 429;

		/// <summary>
		/// Sends the asynchronous http request <paramref name="message"/>
		/// with retry mechanism for the '429 - Too many requests' response code.
		/// <para>
		/// Retries mechanism is build based on <see cref="Consts.EndpointSendRetryTimeout"/> and 
		/// <see cref="Consts.EndpointSendMaxAttemptsCount"/>.
		/// </para>	
		/// </summary>
		/// <param name="client">The client.</param>
		/// <param name="message">The message to send.</param>
		/// <returns>The HTTP response message sent by the client.</returns>
		public static async Task<HttpResponseMessage> SendWith429RetryAsync(
			this HttpClient client, HttpRequestMessage message)
		{
			// Counts every send, the first one included, so the limit is the total number of
			// sends, not the number of retries.
			int attempts = 0;

			// A sent request cannot be sent again, so its content is kept for the retries.
			byte[] contentBytes = message.Content == null
				? null
				: await message.Content.ReadAsByteArrayAsync().ConfigureAwait(false);

			HttpResponseMessage response = null;
			do
			{
				if (attempts > 0)
				{
					await Task
						.Delay(Consts.EndpointSendRetryTimeout)
						.ConfigureAwait(false);

					// The 429 answer is replaced, so it is released first.
					response.Dispose();

					// Each retry sends a fresh copy built from the last request and the saved
					// body.
					message = CloneRequest(message, contentBytes);
				}

				response = await client
					.SendAsync(message)
					.ConfigureAwait(false);

				attempts++;
			}
			// Once the limit is reached, the last 429 response is returned to the caller, not
			// thrown here.
			while ((int)response.StatusCode == TooManyRequestsStatusCode
			       && attempts < Consts.EndpointSendMaxAttemptsCount);

			return response;
		}

		private static HttpRequestMessage CloneRequest(HttpRequestMessage source, byte[] contentBytes)
		{
			var clone = new HttpRequestMessage(source.Method, source.RequestUri);

			foreach (var header in source.Headers)
			{
				clone.Headers.TryAddWithoutValidation(header.Key, header.Value);
			}

			if (contentBytes != null)
			{
				clone.Content = new ByteArrayContent(contentBytes);
				// Content headers such as Content-Type belong to the content, not the request, so
				// they are copied separately.
				foreach (var header in source.Content.Headers)
				{
					clone.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
			}

			return clone;
		}
	}
}
