using System;

namespace Torlatix.Connectors.UiPath.Orchestrator.Extensions
{
	internal static class UriExtensions
	{
		public static Uri AddRelativePath(this Uri originalUri, Uri relativePath)
		{
			// Url should be not empty here, so it is safe to cast from Uri to string.
			return AddRelativePath(originalUri, relativePath.ToString());
		}

		public static Uri AddRelativePath(this Uri originalUri, string relativePath)
		{
			var baseUriBuilder = new UriBuilder(originalUri);

			if (!originalUri.ToString().EndsWith("/")
				&& !relativePath.StartsWith("/"))
			{
				relativePath = "/" + relativePath;
			}

			baseUriBuilder.Path += relativePath;
				
			return baseUriBuilder.Uri;
		}
	}
}
