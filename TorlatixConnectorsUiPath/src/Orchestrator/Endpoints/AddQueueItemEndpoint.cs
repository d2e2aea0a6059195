using Torlatix.Connectors.UiPath.Orchestrator.Extensions;
using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using System;
using System.Threading.Tasks;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	/// <summary>
	/// Implements 'Add Queue Item' endpoint. It is a POST endpoint responsible
	/// to create new queue item and add it to queue for specific context.
	/// </summary>
	internal sealed class AddQueueItemEndpoint
		: ContextLevelPostEndpoint<AddQueueItemResponse, TenantContext>
	{
		/// <summary>
		/// The relative endpoint path: 'odata/Queues/UiPathODataSvc.AddQueueItem'
		/// </summary>
		protected static string RelativeEndpointPath = "odata/Queues/UiPathODataSvc.AddQueueItem";

		/// <summary>
		/// Initializes a new instance of the <see cref="AddQueueItemEndpoint"/> class.
		/// </summary>
		/// <param name="ctx">The tenant context.</param>
		public AddQueueItemEndpoint(TenantContext ctx)
			: base(ctx, new Uri(RelativeEndpointPath, UriKind.Relative))
		{ }

		/// <summary>
		/// Sends the HTTP POST request with given content to
		/// addresses by this context's endpoint.
		/// </summary>
		/// <param name="item">The new queue item.</param>
		/// <returns>The response sent by this context's endpoint.</returns>
		public async Task<AddQueueItemResponse> AddAsync(NewQueueItem item)
		{
			// The item is sent as a UTF-8 JSON body; the tenant and org unit headers come from the
			// context.
			return await
				PostFromContextAsync(item.Serialize().ToStringContent())
					.ConfigureAwait(false);
		}
	}
}
