using BravoNor.Application;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Utilities
{
    /// <summary>
    /// Empty mediator type for the debug menu view.
    /// </summary>
    public class DebugMenuMediator : Mediator
    {

    }
}
