/*
 * Declares a generic contract exposing one endpoint address as a Uri.
 */
using System;

namespace Torlatix.Connectors.UiPath.Orchestrator.Interfaces {
    internal interface IEndpoint<T> {
        Uri EndpointAddress { get; }
    }
}
