/*
 * Orchestrator folder with its numeric id and fully qualified name.
 */
namespace Torlatix.Connectors.UiPath.Orchestrator
{
	internal class Folder
	{
		public int Id { get; set; }
		public string FullyQualifiedName { get; set; }
	}
}
