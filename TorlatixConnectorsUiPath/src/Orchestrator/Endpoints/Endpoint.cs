using Torlatix.Connectors.UiPath.Orchestrator.Extensions;
using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Torlatix.Connectors.UiPath.Orchestrator.Interfaces;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	/// <summary>
	/// Complex endpoint implementation. Contains and uses full logic
	/// for this endpoint.
	/// <para>
	/// It is recommended to use appropriate generic abstractions for
	/// the endpoints. <see cref="GetEndpoint{T}"/>,
	/// <see cref="ContextLevelGetEndpoint{TContext, TResult}"/>,
	/// <see cref="PostEndpoint{T}"/> or
	/// <see cref="ContextLevelPostEndpoint{TContext, TResult}"/>.
	/// </para>
	/// </summary>
	/// <typeparam name="T">The response content type.</typeparam>
	/// <seealso cref="GetEndpoint{T}"/>
	/// <seealso cref="PostEndpoint{T}"/>
	/// <seealso cref="ContextLevelGetEndpoint{TContext, TResult}"/>
	/// <seealso cref="ContextLevelPostEndpoint{TContext, TResult}"/>
	internal abstract class Endpoint<T> : IEndpoint<T>
	{
		/// <summary>
		/// Gets the endpoint address.
		/// <para>Must be a full uri.</para>
		/// </summary>
		/// <value>
		/// The endpoint address.
		/// </value>
		public Uri EndpointAddress { get; protected set; }

		protected HttpClient Client { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="Endpoint{T}"/> class
		/// using default endpoint client.
		/// </summary>
		/// <seealso cref="EndpointHttpClient.Client"/>
		protected Endpoint()
		{
			// Every endpoint built this way shares one client instance.
			Client = EndpointHttpClient.Client;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Endpoint{T}"/> class
		/// using provided client.
		/// </summary>
		/// <param name="client">The client.</param>
		protected Endpoint(HttpClient client)
		{
			Client = client;
		}

		/// <summary>
		/// Sends the specified HTTP request asynchronously.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns>The HTTP response mapped to type <typeparamref name="T"/>.</returns>
		/// <exception cref="HttpFailureException">If response code not a success code or
		/// a response entity cannot be mapped to type <typeparamref name="T"/>.</exception>
		public async Task<T> SendAsync(HttpRequestMessage request)
		{
			var response =
				await Client.SendWith429RetryAsync(request)
					.ConfigureAwait(false);
			// GetContent throws on any non-success status, so only a successful body is
			// deserialized.
			return response.GetContent().Deserialize<T>();
		}
	}
}
