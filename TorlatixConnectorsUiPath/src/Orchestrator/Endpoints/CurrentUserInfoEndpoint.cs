using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	/// <summary>
	/// Implements 'Current User Information' endpoint.
	/// </summary>
	internal sealed class CurrentUserInfoEndpoint
		: ContextLevelGetEndpoint<CurrentUserInfo, TenantContext>
	{
		protected static readonly string EndPointRelativePath = "odata/Users/UiPath.Server.Configuration.OData.GetCurrentUser()";

		private static readonly string ExpandOrgUnitsParameter = "$expand=OrganizationUnits";

		/// <inheritdoc />
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Torlatix.Connectors.UiPath.Orchestrator.Endpoints.CurrentUserInfoEndpoint" /> class.
		/// </summary>
		/// <param name="ctx">The context.</param>
		public CurrentUserInfoEndpoint(TenantContext ctx)
			: base(ctx, new Uri(EndPointRelativePath, UriKind.Relative))
		{ }

		/// <summary>
		/// Gets the user details and rights.
		/// </summary>
		/// <returns>User's details and rights.</returns>
		public async Task<CurrentUserInfo> GetUserDetailsAsync()
		{
			return await
				GetFromContextAsync()
					.ConfigureAwait(false);
		}

		/// <summary>
		/// Gets the user details and rights with organization units included.
		/// </summary>
		/// <returns>User's details and rights with organization units included.</returns>
		public async Task<CurrentUserInfo> GetUserDetailsWithOrgUnitAsync()
		{
			return await
				GetFromContextAsync(request =>
				{
					// The query is added as plain text, so the base address must not already carry
					// a query string.
					request.RequestUri = new Uri(request.RequestUri + "?" + ExpandOrgUnitsParameter);
					return request;
				})
					.ConfigureAwait(false);
		}
	}
}
