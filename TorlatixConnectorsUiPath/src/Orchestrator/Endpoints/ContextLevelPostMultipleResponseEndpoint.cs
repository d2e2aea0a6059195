using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using System;
using System.Collections.Generic;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	/// <summary>
	/// An endpoint implementation of POST HTTP method with request
	/// with type of <see cref="UiPathContext"/> which returns multiple result.
	/// </summary>
	/// <seealso cref="ContextLevelGetMultipleResponseEndpoint{TContext, TResult}"/>
	internal abstract class ContextLevelPostMultipleResponseEndpoint<TResult, TContext>
		: ContextLevelPostEndpoint<List<TResult>, TContext> where TContext : UiPathContext
	{
		/// <inheritdoc />
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Torlatix.Connectors.UiPath.Orchestrator.Endpoints.ContextLevelPostMultipleResponseEndpoint`2" /> class.
		/// </summary>
		/// <param name="ctx">The context.</param>
		/// <param name="relativeEndpointAddress">The relative endpoint address.</param>
		protected ContextLevelPostMultipleResponseEndpoint(TContext ctx, Uri relativeEndpointAddress)
			: base(ctx, relativeEndpointAddress)
		{ }
	}
}
