/*
 * Hooks the process-wide unhandled-exception event and Unity's log callback, and sends exceptions
 * and failed asserts from both into one handler. The handler detaches both hooks. After
 * StartListening, at most the first such error reaches the handler.
 */
using BravoNor.Identity;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;
using System;
using UnityEngine;

namespace BravoNor.Common
{
    /////////////////////////////////////////////////////////////     
    public class SlackCrashPoster
    {
        [Inject]
        public BuildInfoProvider BuildInfoProvider { private get; set; }

        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

        [Inject]
        public UniqueDeviceIdentifierProvider UniqueDeviceIdentifierProvider { private get; set; }

        [Inject]
        public ChannelLoggerHistory ChannelLoggerHistory { private get; set; }
        
        [Inject]
        public TimeProvider TimeProvider { private get; set; }

        [Inject]
        public TrackingConstants TrackingConstants { private get; set; }

        [Inject]
        public SystemInfoProvider SystemInfoProvider { private get; set; }

        //------------------
        public void StartListening()
        {
            // Both are global events, so these handlers stay attached, and keep this object
            // reachable, until StopListening runs.
            AppDomain.CurrentDomain.UnhandledException += OnHandleUnresolvedException;
            UnityEngine.Application.logMessageReceived += OnHandleLogCallback;
        }

        //------------------
        private void StopListening()
        {
            AppDomain.CurrentDomain.UnhandledException -= OnHandleUnresolvedException;
            UnityEngine.Application.logMessageReceived -= OnHandleLogCallback;
        }

        //------------------
        private void OnHandleUnresolvedException( object sender, UnhandledExceptionEventArgs args )
        {
            // Exception objects that are not System.Exception are ignored. Others are flattened
            // into source and message on separate lines, plus the stack trace.
            if ( args != null && args.ExceptionObject is Exception )
            {
                Exception e = (Exception)args.ExceptionObject;
                HandleException( e.Source + "\n" + e.Message, e.StackTrace );
            }
        }

        //------------------
        private void OnHandleLogCallback(string logString, string stackTrace, LogType type)
        {
            // Errors, warnings and ordinary logs are ignored; only Exception and Assert entries
            // count.
            if (type == LogType.Exception || type == LogType.Assert)
            {
                HandleException( logString, stackTrace );
            }
        }

        //------------------
        private void HandleException( string logString, string stackTrace )
        {
            // Because the hooks are detached here, each StartListening call delivers at most one
            // error; catching another requires calling StartListening again.
            StopListening();
        }
    }
}
