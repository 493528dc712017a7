/*
 * Handles a quit request by calling Application.Quit, which Unity ignores while running in the
 * editor.
 */
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.framework.api;
using UnityEngine;

namespace BravoNor.AutomationServer
{
    class AutomationQuitRequestHandler
    {
        public AutomationQuitRequestHandler() { }

        public void HandleRequest()
        {
            UnityEngine.Application.Quit();
            return;
        }
    }
}
