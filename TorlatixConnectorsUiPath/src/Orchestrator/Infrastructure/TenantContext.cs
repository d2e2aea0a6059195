using Torlatix.Connectors.UiPath.Extensions;
using Torlatix.Connectors.UiPath.Orchestrator.Endpoints;
using Torlatix.Connectors.UiPath.Orchestrator.Exceptions;
using Torlatix.Connectors.UiPath.Orchestrator.Extensions;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using Torlatix.Connectors.UiPath.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Torlatix.Connectors.UiPath.Orchestrator.Infrastructure
{
	/// <summary>
	/// Represents the last level of specializations,
	/// where end-user tenant is specified.
	/// <para>
	/// For <see cref="OrchestratorType"/>;
	/// <see cref="OrchestratorType.Community"/> this represents
	/// the local tenant.
	/// <see cref="OrchestratorType.Cloud"/> or <see cref="OrchestratorType.Server"/>
	/// are supported by this endpoint type.
	/// </para>
	/// </summary>
	/// <seealso cref="Torlatix.Connectors.UiPath.Orchestrator.Infrastructure.UiPathContext" />
	internal class TenantContext : UiPathContext
	{
		/// <summary>
		/// Gets the name of the tenant. Default tenant is <see cref="Consts.DefaultTenant"/> 
		/// </summary>
		/// <value>
		/// The name of the tenant.
		/// </value>
		public string TenantName { get; protected set; }

		/// <summary>
		/// Gets the name or path for folder for which the context is configured.
		/// </summary>
		/// <value>
		/// The folder id.
		/// </value>
		public string FolderId { get; protected set; }

		/// <summary>
		/// Gets the authentication context for the current endpoint context.
		/// </summary>
		public AuthenticationContext AuthenticationContext { get; protected set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="TenantContext"/> class.
		/// </summary>
		/// <param name="serverAddress">The server address.</param>
		/// <param name="login">The login.</param>
		/// <param name="folderId">The folder id. Can be <c>null</c>. Folder id or organization unit id.</param>
		public TenantContext(
			Uri serverAddress, 
			BasicLogin login,
			string folderId)
		{
			// Sign-in happens first; the URI and headers set up here are the base for every
			// request this tenant context sends.
			AuthenticationContext =
				new AuthenticationContext(serverAddress, login);

			ContextUri = AuthenticationContext.ContextUri;
			TenantName = login.TenancyName;
			RequestHeaders = (Dictionary<string, string>)AuthenticationContext.RequestHeaders.Clone();
			FolderId = folderId;
			// The folder lookup sends requests through this same context, so ContextUri and
			// RequestHeaders must already be set before it runs.
			if (!string.IsNullOrWhiteSpace(folderId))
			{
				// always write org unit id instead of full path or folder path
				string folderOrgUnitId = GetFolderOrgUnitId(folderId).ToString();

				// Dictionary.Add throws if the key is already present, so the org unit header can
				// be added only once per context.
				RequestHeaders.Add(Consts.OrgUnitHeaderName, folderOrgUnitId);
				// From here on FolderId holds the numeric unit id, not the path or name the caller
				// passed.
				FolderId = folderOrgUnitId;
			}
		}

		public TenantContext(Uri serverAddress, BasicLogin login)
			: this(serverAddress, login, null)
		{ }
 
		/// <summary>
		/// Initializes a new instance of the <see cref="TenantContext"/> class.
		/// </summary>
		/// <param name="serverAddress">The server address.</param>
		/// <param name="login">The login.</param>
		/// <param name="accountLogicalName">Name of the account logical.</param>
		/// <param name="tenantName">Name of the tenant</param>
		/// <param name="folderId">The folder identifier.</param>
		public TenantContext(
			Uri serverAddress, 
			OAuth2Login login,
			string accountLogicalName,
			string tenantName,
			string folderId)
		{
			AuthenticationContext =
				new AuthenticationContext(serverAddress, login, accountLogicalName);

			ContextUri = AuthenticationContext.ContextUri;
			TenantName = tenantName;
			RequestHeaders = (Dictionary<string, string>)AuthenticationContext.RequestHeaders.Clone();
			FolderId = folderId;

			// Including the tenant name to the context url.
			ContextUri = ContextUri.AddRelativePath(tenantName);

			// Only this OAuth2 constructor sends the tenant header; the basic-login constructor
			// takes the tenant from the login instead.
			RequestHeaders.Add(Consts.TenantHeaderName, tenantName);

			if (!string.IsNullOrWhiteSpace(folderId))
			{
				// always write org unit id instead of full path or folder path
				string folderOrgUnitId = GetFolderOrgUnitId(folderId).ToString();

				RequestHeaders.Add(Consts.OrgUnitHeaderName, folderOrgUnitId);
				FolderId = folderOrgUnitId;
			}
		}

		public TenantContext(Uri serverAddress, OAuth2Login login, string accountLogicalName, string tenantName)
			: this(serverAddress, login, accountLogicalName, tenantName, null)
		{ }

		/// <summary>
		/// Tries the value as a folder full path first. Only an HTTP 404 falls through to the
		/// organisation unit lookup; any other HTTP failure is rethrown.
		/// </summary>
		private int GetFolderOrgUnitId(string folderPathOrUnitName)
		{
			try
			{
				return GetFolder(folderPathOrUnitName).Id;
			}
			catch (HttpFailureException e)
			{
				if (e.HttpStatusCode != HttpStatusCode.NotFound)
				{
					throw;
				}
			}

			// Reached only after the folder attempt answered 404.
			return GetOrgUnit(folderPathOrUnitName).Id;
		}

		private OrganizationUnit GetOrgUnit(string organizationUnitName)
		{
			if (string.IsNullOrWhiteSpace(organizationUnitName))
			{
				throw new InvalidOperationException("'organizationUnitName' cannot be null or empty.");
			}

			// Get all available organization units for current user.
			var currentUserDetails = new CurrentUserInfoEndpoint(this).GetUserDetailsWithOrgUnitAsync().ConfigureAwait(false).GetAwaiter().GetResult();

			// The name must appear among the current user's own units, compared ignoring case,
			// before the full unit list is fetched.
			if (currentUserDetails.OrganizationUnits.FirstOrDefault(
				unit => string.Equals(unit.DisplayName, organizationUnitName, StringComparison.OrdinalIgnoreCase)) == null)
			{
				throw new InvalidOperationException(string.Format(Resources.InvalidOrganizationUnit, organizationUnitName));
			}

			return new OrganizationUnitsEndpoint(this).GetOrganizationUnitByNameAsync(organizationUnitName).ConfigureAwait(false).GetAwaiter().GetResult();
		}

		private Folder GetFolder(string folderPath)
		{
			if (string.IsNullOrWhiteSpace(folderPath))
			{
				throw new InvalidOperationException("'folderPath' cannot be null or empty.");
			}

			var folder =
				new FoldersEndpoint(this)
					.GetFolderByFullPath(folderPath)
					.ConfigureAwait(false).GetAwaiter().GetResult();

			if (folder == null)
			{
				throw new InvalidOperationException(string.Format(Resources.InvalidFolder, folderPath));
			}
			return folder;
		}
	}
}
