/*
 * Unwraps an OData list response, whose items come under 'value'.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Torlatix.Connectors.UiPath.Orchestrator.Models
{
	internal class ODataGenericResponse<T>
	{
		[JsonProperty("value")]
		public List<T> Values { get; set; }
	}
}
