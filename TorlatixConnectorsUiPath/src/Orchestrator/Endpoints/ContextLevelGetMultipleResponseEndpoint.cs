using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using System;
using System.Collections.Generic;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	/// <summary>
	/// An endpoint implementation of GET HTTP method with request
	/// with type of <see cref="UiPathContext"/> which returns multiple result.
	/// </summary>
	/// <seealso cref="ContextLevelGetEndpoint{TContext, TResult}"/>
	internal abstract class ContextLevelGetMultipleResponseEndpoint<TResult, TContext>
		: ContextLevelGetEndpoint<List<TResult>, TContext> where TContext : UiPathContext
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ContextLevelGetMultipleResponseEndpoint{TResult, TContext}"/> class.
		/// </summary>
		/// <param name="ctx">The context.</param>
		/// <param name="relativeEndpointAddress">The relative endpoint address.</param>
		protected ContextLevelGetMultipleResponseEndpoint(TContext ctx, Uri relativeEndpointAddress)
			: base(ctx, relativeEndpointAddress)
		{ }
	}
}
