/*
 * Lists the kinds of Orchestrator deployment, with Error given a negative value.
 */
namespace Torlatix.Connectors.UiPath.Orchestrator.Infrastructure {
    public enum OrchestratorType {
        Error = -1,
        Enterprise = 0,
        Community = 1,
        Cloud = 2,
        Server = 3,
        Automation360 = 4
    }
}
