/*
 * Runs the base validation on a document creation job, then validates its document definition
 * under the job's parameter name with '.DocumentDefinition' appended.
 */
using Torlatix.Connectors.Dms.Models;
using Torlatix.Infrastructure.Helpers;

namespace Torlatix.Connectors.UiPath.Infrastructure
{
	internal class UiPathValidator : Validator
	{
		public static UiPathValidator Validator => new UiPathValidator();

		public override void ValidateParam(DocumentCreationJob job, string paramName)
		{
			base.ValidateParam(job, paramName);
			ValidateParam(job.DocumentDefinition, paramName + ".DocumentDefinition");
		}
	}
}
