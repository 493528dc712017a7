/*
 * Copies one timing entry's name and total time, with the caller's prefix added to the name; for
 * example, prefix "Boot_" and name "Login" give "Boot_Login".
 */
using BravoNor.Utilities;
using strange.extensions.context.api;
using strange.extensions.signal.impl;
using UnityEngine;
using strange.extensions.injector.api;
using BravoNor.HeadQuarters;
using BravoNor.Game;

namespace BravoNor.AutomationServer
{
    public class AutomationLoadTime
    {
        public string Name;
        public float TotalTime;
        public AutomationLoadTime(TimingData timingData, string prefix)
        {
            this.Name = prefix + timingData.Name;
            this.TotalTime = timingData.TotalTime;
        }
    }
}
