/*
 * Parameterless signal type. Dispatching it carries no data to its listeners.
 */
using strange.extensions.context.api;
using strange.extensions.signal.impl;
using BravoNor.Application;

namespace BravoNor.GameOver
{
    public class NotifyGameOverFlowCoordinatorExtraScreenClosedSignal : Signal {}
}
