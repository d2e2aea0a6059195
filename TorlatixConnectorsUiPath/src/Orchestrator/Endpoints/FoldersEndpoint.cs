/*
 * Fetches every folder the current user can see in the tenant and picks one by its fully qualified
 * name, ignoring case. A name with no match is rethrown with the resource message. HTTP failures
 * pass through untouched, so callers such as the tenant context can check the status code.
 */
using Torlatix.Connectors.UiPath.Orchestrator.Exceptions;
using Torlatix.Connectors.UiPath.Orchestrator.Infrastructure;
using Torlatix.Connectors.UiPath.Orchestrator.Models;
using Torlatix.Connectors.UiPath.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Torlatix.Connectors.UiPath.Orchestrator.Endpoints
{
	internal sealed class FoldersEndpoint
		: ContextLevelGetMultipleResponseEndpoint<Folder, TenantContext>
	{
		protected static string EndPointRelativePath = "api/FoldersNavigation/GetAllFoldersForCurrentUser";

		public FoldersEndpoint(TenantContext ctx)
			: base(ctx, new Uri(EndPointRelativePath, UriKind.Relative))
		{ }

		public async Task<IEnumerable<Folder>> GetFoldersAsync()
		{
			// The base type maps the JSON response to a list of folders.
			return await GetFromContextAsync().ConfigureAwait(false);
		}

		public async Task<Folder> GetFolderByFullPath(string path)
		{
			try
			{
				// First throws InvalidOperationException when no full path matches, ignoring case.
				// A failed request passes as it is, so the caller can tell a missing route (404).
				return (await GetFoldersAsync().ConfigureAwait(false))
						.First(folder => string.Equals(folder.FullyQualifiedName, path, StringComparison.OrdinalIgnoreCase));

			}
			catch (InvalidOperationException e) when (!(e is HttpFailureException))
			{
				throw new InvalidOperationException(string.Format(Resources.InvalidFolder, path), e);
			}
		}
	}
}
