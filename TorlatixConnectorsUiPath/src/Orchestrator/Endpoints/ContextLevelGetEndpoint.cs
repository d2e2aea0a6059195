using Torlatix.Connectors.UiPath.Orchestrator.Exceptions;
using Torlatix.Connectors.UiPath.Orchestrator.Extensions;
using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Torlatix.Connectors.UiPath.Properties;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	/// <summary>
	/// Represents an HTTP endpoint with 'GET' HTTP method and type of
	/// <see cref="UiPathContext"/> context descendant.
	/// <para>
	/// It introduces an endpoint type highly dependent on one level
	/// specialization descendant of <see cref="UiPathContext"/>.
	/// It handles the sending of the request addressed to the endpoint path
	/// specified in the <seealso cref="ContextUri"/> of the context.
	/// Also it allows the definition of custom HTTP request headers
	/// specified in <see cref="UiPathContext.RequestHeaders"/> of the context.
	/// </para>
	/// </summary>
	/// <typeparam name="TResult">The response type of this endpoint.</typeparam>
	/// <typeparam name="TContext">The context type. Must be of type <see cref="UiPathContext"/></typeparam>
	internal abstract class ContextLevelGetEndpoint<TResult, TContext>
		: GetEndpoint<TResult> where TContext : UiPathContext
	{
		/// <summary>
		/// Gets the context given in the constructor.
		/// </summary>
		/// <value>
		/// The context.
		/// </value>
		protected TContext Context { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ContextLevelGetEndpoint{TResult, TContext}" />
		/// class using relative uri address to the context. It combines the final absolute uri form as
		/// <see cref="UiPathContext.ContextUri"/> + <paramref name="relativeEndpointAddress"/>.
		/// </summary>
		/// <param name="ctx">The context.</param>
		/// <param name="relativeEndpointAddress">The relative endpoint address.</param>
		/// <exception cref="ArgumentException">If provided uri is not a relative uri.</exception>
		protected ContextLevelGetEndpoint(TContext ctx, Uri relativeEndpointAddress)
		{
			// An absolute address would replace the context address, so it is rejected.
			if (relativeEndpointAddress.IsAbsoluteUri)
			{
				throw new ArgumentException(
					string.Format(Resources.ContextEndpointNotRelativeAddress, "relativeEndpointAddress"),
					nameof(relativeEndpointAddress));
			}

			EndpointAddress = ctx.ContextUri.AddRelativePath(relativeEndpointAddress);

			Context = ctx;
		}

		/// <summary>
		/// Sends HTTP GET request asynchronously to address defined by this context's endpoint
		/// <see cref="ContextUri"/> with per-request heads combining from this context's
		/// endpoint <seealso cref="UiPathContext.RequestHeaders"/> and GET request modifications
		/// specified by <paramref name="requestModifier"/>.
		/// </summary>
		/// <param name="requestModifier">The request modifier.</param>
		/// <returns>The mapped response of type <typeparamref name="TResult"/>.</returns>
		/// <exception cref="HttpFailureException">If failed to sent the request or failed
		/// to deserialize the response.</exception>
		public async Task<TResult> GetFromContextAsync(Func<HttpRequestMessage, HttpRequestMessage> requestModifier = null)
		{
			return await GetAsync(request =>
												{
													foreach (var header in Context.RequestHeaders)
													{
														// Headers.Add validates names, and content headers
														// such as Content-Type throw here, so the context
														// must hold only request headers.
														request.Headers.Add(header.Key, header.Value);
													}

													if (requestModifier != null)
													{
														// Runs after the context headers, so the modifier
														// sees them and can change them.
														return requestModifier(request);
													}

													return request;
												}).ConfigureAwait(false);
		}
	}
}
