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
			return await GetFromContextAsync().ConfigureAwait(false);
		}

		public async Task<Folder> GetFolderByFullPath(string path)
		{
			try
			{
				// First throws InvalidOperationException when no full path matches, ignoring case.
				// HttpFailureException derives from InvalidOperationException, so failed requests
				// are wrapped here too.
				return (await GetFoldersAsync().ConfigureAwait(false))
						.First(folder => string.Equals(folder.FullyQualifiedName, path, StringComparison.OrdinalIgnoreCase));

			}
			catch (InvalidOperationException e)
			{
				throw new InvalidOperationException(string.Format(Resources.InvalidFolder, path), e);
			}
		}
	}
}
