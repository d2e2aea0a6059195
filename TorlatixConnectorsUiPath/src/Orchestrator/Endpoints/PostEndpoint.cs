using Torlatix.Connectors.UiPath.Orchestrator.Exceptions;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	/// <summary>
	/// Implements http endpoint with 'POST' HTTP method.
	/// </summary>
	/// <typeparam name="T">The response type.</typeparam>
	internal abstract class PostEndpoint<T> : Endpoint<T>
	{
		/// <summary>
		/// Sends the HTTP POST request addressed by the entire url endpoint address to
		/// <see cref="Endpoint{T}.EndpointAddress"/>.
		/// The optional <paramref name="requestModifier"/> function can be specified
		/// to update the request before sending it.
		/// </summary>
		/// <param name="content">The HTTP content to send.</param>
		/// <param name="requestModifier">The function to update the request which will be send.
		/// Can be <c>null</c>.</param>
		/// <returns>The mapped response as <see cref="T"/>.</returns>
		/// <exception cref="HttpFailureException">If failed to sent the request or failed
		/// to deserialize the response.</exception>
		protected async Task<T> PostAsync(HttpContent content, Func<HttpRequestMessage, HttpRequestMessage> requestModifier = null)
		{
			// The content travels on the request, so the retry logic can read and copy it.
			var request = new HttpRequestMessage(HttpMethod.Post, EndpointAddress) { Content = content };

			if (requestModifier != null)
			{
				request = requestModifier(request);
			}

			return await SendAsync(request).ConfigureAwait(false);
		}
	}
}
