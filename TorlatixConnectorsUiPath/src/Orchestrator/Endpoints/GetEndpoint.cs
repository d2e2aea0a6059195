using Torlatix.Connectors.UiPath.Orchestrator.Exceptions;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	/// <summary>
	/// Implements http endpoint with 'GET' HTTP method.
	/// </summary>
	/// <typeparam name="T">The response type.</typeparam>
	internal abstract class GetEndpoint<T> : Endpoint<T>
	{
		/// <summary>
		/// Sends the HTTP GET request addressed by the entire url endpoint address to
		/// <see cref="Endpoint{T}.EndpointAddress"/>.
		/// The optional <paramref name="requestModifier"/> function can be specified
		/// to update the request before sending it.
		/// </summary>
		/// <param name="requestModifier">The function to update the request.
		/// Can be <c>null</c>.</param>
		/// <returns>The mapped response as <see cref="T"/>.</returns>
		/// <exception cref="HttpFailureException">If failed to sent the request or failed
		/// to deserialize the response.</exception>
		protected async Task<T> GetAsync(Func<HttpRequestMessage, HttpRequestMessage> requestModifier = null)
		{
			// Built fresh on each call, so a modifier never sees a request that has already been
			// sent.
			var request = new HttpRequestMessage(HttpMethod.Get, EndpointAddress);

			if (requestModifier != null)
			{
				// The modifier may return a different request object; that object is the one sent.
				request = requestModifier(request);
			}

			return await SendAsync(request).ConfigureAwait(false);
		}
	}
}
