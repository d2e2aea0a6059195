/*
 * Reads the tenant's organization units from the OData endpoint and finds one by display name,
 * ignoring case. The list is the Values of the OData response wrapper. When several names match,
 * the first one in the response is returned.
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
	/// Implements 'Organization Units' endpoint.
	/// </summary>
	internal sealed class OrganizationUnitsEndpoint
		: ContextLevelGetEndpoint<ODataGenericResponse<OrganizationUnit>, TenantContext>
	{
		protected static string EndPointRelativePath = "odata/OrganizationUnits";

		/// <inheritdoc />
		/// <summary>
		/// Initializes a new instance of the <see cref="OrganizationUnitsEndpoint"/> class.
		/// </summary>
		/// <param name="ctx">The context.</param>
		public OrganizationUnitsEndpoint(TenantContext ctx)
			: base(ctx, new Uri(EndPointRelativePath, UriKind.Relative))
		{ }

		public async Task<IEnumerable<OrganizationUnit>> GetAllOrganizationUnitsAsync()
		{
			return (await GetFromContextAsync().ConfigureAwait(false)).Values;
		}

		public async Task<OrganizationUnit> GetOrganizationUnitByNameAsync(string name)
		{
			// HttpFailureException derives from InvalidOperationException, so this catch also
			// wraps HTTP errors in the not-found message. The original error is kept as the inner
			// exception.
			try
			{
				return (await GetAllOrganizationUnitsAsync()
						.ConfigureAwait(false))
					.First(
						orgUnit =>
							string.Equals(orgUnit.DisplayName, name, StringComparison.OrdinalIgnoreCase));
			}
			catch (InvalidOperationException e)
			{
				throw new InvalidOperationException($"Could not find organization unit with name '{name}'.", e);
			}
		}
	}
}
