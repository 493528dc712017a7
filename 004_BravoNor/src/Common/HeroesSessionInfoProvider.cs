/*
 * Holds one random GUID string as the session ID, replaced on each GenerateNewSessionID call.
 * Reading the ID before any has been generated logs a warning and creates one, so the getter
 * always returns an ID.
 */
using System;
using UnityEngine;

namespace BravoNor.Common
{
    public class HeroesSessionInfoProvider : SessionInfoProvider
    {
        bool SessionIDGenerated = false;

        String SessionID;

        public void GenerateNewSessionID()
        {
            SessionID = Guid.NewGuid().ToString();
            SessionIDGenerated = true;
        }

        public String GetSessionID()
        {
            if (!SessionIDGenerated)
            {
                Debug.LogWarning("Session ID requested before a new session was generated. Generating one now.");
                GenerateNewSessionID();
            }

            return SessionID;
        }

        public String GetLaunchType()
        {
            return "Standard";
        }
    }
}
