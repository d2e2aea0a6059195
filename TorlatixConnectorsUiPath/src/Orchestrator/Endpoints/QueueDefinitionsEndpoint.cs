/*
 * Reads the tenant's queue definitions from the OData endpoint and finds one by name, ignoring
 * case. When several names differ only in case, the first one in the response is returned.
 */
using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	/// <summary>
	/// Implements 'Queue Definitions' endpoint.
	/// </summary>
	internal sealed class QueueDefinitionsEndpoint
		: ContextLevelGetEndpoint<ODataGenericResponse<QueueDefinition>, TenantContext>
	{
		protected static string EndPointRelativePath = "odata/QueueDefinitions";

		/// <inheritdoc />
		/// <summary>
		/// Initializes a new instance of the <see cref="QueueDefinitionsEndpoint"/> class.
		/// </summary>
		/// <param name="ctx">The context.</param>
		public QueueDefinitionsEndpoint(TenantContext ctx)
			: base(ctx, new Uri(EndPointRelativePath, UriKind.Relative))
		{ }

		public async Task<IEnumerable<QueueDefinition>> GetAllQueueDefinitionAsync()
		{
			return (await GetFromContextAsync().ConfigureAwait(false)).Values;
		}

		public async Task<QueueDefinition> GetQueueDefinitionByNameAsync(string queueDefinitionName)
		{
			// The request runs outside the try, so an HttpFailureException from the server reaches
			// the caller unwrapped. Only a name with no match gets the not-found message.
			var queueDefinitions =
				await GetAllQueueDefinitionAsync()
					.ConfigureAwait(false);

			try
			{
				return
					queueDefinitions.First(
						queueDef => string.Equals(queueDef.Name, queueDefinitionName, StringComparison.OrdinalIgnoreCase));
			}
			catch (InvalidOperationException e)
			{
				// The inner exception keeps First's own error.
				throw new InvalidOperationException($"Could not find queue definition with name '{queueDefinitionName}'.", e);
			}
		}
	}
}
