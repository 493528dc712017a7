/*
 * Declares parameterless signals that mark the start and the finish of the one-click purchase
 * flow.
 */
using strange.extensions.signal.impl;
using ValidationAndParsing;
using BravoNor.Engine.Dtos;
using BravoNor.Common;


namespace BravoNor.Purchasing
{
    public class OneClickPurchaseFlowStartedSignal : Signal 
    {
    }

    public class OneClickPurchaseFlowFinishedSignal : Signal 
    {
    }
}
