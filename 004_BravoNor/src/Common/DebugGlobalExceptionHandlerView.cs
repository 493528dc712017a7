/*
 * Shows an on-screen error panel for the first unhandled exception, or Exception or Assert log
 * message, that arrives after StartListening. Both sources feed HandleException. It unhooks both
 * listeners, logs the message, builds a text block with build version, identity, message and
 * decorated stack trace, tags the view for automation lookup, then pauses game time and activates
 * the panel.
 */
using System;
using TMPro;
using UnityEngine;

namespace BravoNor.Common
{
    public class DebugGlobalExceptionHandlerView : strange.extensions.mediation.impl.View 
    {
        public TextMeshProUGUI ErrorMessage;
        public AutomationFindable AutomationFindable;
        public GameObject ExceptionHandlerUI;
        public Multiplayer.Config.BuildInfoProvider BuildInfoProvider;
        public Identity.IdentityProvider IdentityProvider;

        /// <summary>
        /// Nothing is caught until this runs. It also supplies the two providers HandleException
        /// needs.
        /// </summary>
        public void StartListening(Multiplayer.Config.BuildInfoProvider buildInfoProvider, Identity.IdentityProvider identityProvider)
        {
            BuildInfoProvider = buildInfoProvider;
            IdentityProvider = identityProvider;
            AddListeners();
        }
        
        private void AddListeners()
        {
            AppDomain.CurrentDomain.UnhandledException += OnHandleUnresolvedException;
            UnityEngine.Application.logMessageReceived += OnHandleLogCallback;
        }
        
        private void RemoveListeners()
        {
            AppDomain.CurrentDomain.UnhandledException -= OnHandleUnresolvedException;
            UnityEngine.Application.logMessageReceived -= OnHandleLogCallback;
        }
		
        private void OnHandleUnresolvedException(object sender, UnhandledExceptionEventArgs args)
        {
            // Exception objects that are not System.Exception are ignored.
            if (args != null && args.ExceptionObject is Exception)
            {
                Exception exception = (Exception)args.ExceptionObject;
                HandleException(exception.Source + "\n" + exception.Message, exception.StackTrace);
            }
        }
        
        private void OnHandleLogCallback(string logString, string stackTrace, LogType type)
        {
            // Only Exception and Assert entries open the panel; errors, warnings and plain logs do
            // not.
            if (type == LogType.Exception || type == LogType.Assert )
            {
                HandleException(logString, stackTrace);
            }
        }

        private void HandleException(string logString, string stackTrace)
        {
            // Unhooking first means the panel keeps the first error, and later exceptions cannot
            // overwrite it or re-enter this method.
            RemoveListeners();
            Debug.Log(logString + stackTrace);
            // Falls back to NO_IDENTITY when the provider has none.
            string identity = IdentityProvider.HasIdentity() ? IdentityProvider.GetIdentity() : "NO_IDENTITY";
            SetErrorMessage(logString, stackTrace, BuildInfoProvider.GetBuildVersion(), identity);
            AutomationFindable.AutomationId = "DebugGlobalExceptionHandlerView";
            Show();
        }

        private void SetErrorMessage(string logString, string stackTrace, string buildVersion, string identity)
        {
            // The layout is the build line, the user line, the message, a dashed separator, then
            // the decorated stack trace.
            string errorMessageText = string.Format( "Build: {0}\nUserID: {1}\n{2}\n---------\n{3}", buildVersion, identity, logString, AdornStackTrace(stackTrace) );
            ErrorMessage.text = errorMessageText;
        }

        /// <summary>
        /// Prefixes every line of the trace, the first included, with a dash and the same
        /// non-breaking glyph.
        /// </summary>
        private string AdornStackTrace(string stackTrace)
        {
            // " " is a zero-width missing glyph for our font (needed to force no-line-breaks in this font)
            stackTrace = "-<nobr> </nobr>" + stackTrace.Replace("\n", "\n-<nobr> </nobr>");
            return stackTrace;
        }

        private void Show()
        {
            // Setting timeScale to 0 freezes scaled time while the panel shows; nothing here
            // restores it.
            Time.timeScale = 0;
            ExceptionHandlerUI.SetActive(true);
        }
    }
}
