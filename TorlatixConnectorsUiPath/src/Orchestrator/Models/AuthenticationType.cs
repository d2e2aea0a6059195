/*
 * Enumerates two authentication schemes, Basic as zero and OAuth2 as one.
 */
namespace Torlatix.Connectors.UiPath.Orchestrator.Models {
    internal enum AuthenticationType {
        Basic = 0,
        OAuth2 = 1
    }
}
