using BravoNor.Library;
using BravoNor.Utilities;
using BravoNor.Animation.Controllers;
using BravoNor.Animation.Events;
using BravoNor.Library.Model;
using BravoNor.API;
using BravoNor.Cosmetics.Controllers;
using BravoNor.Library.Api.Backend;
using BravoNor.Library.Events;
using BravoNor.Library.Extensions;
using BravoNor.Library.Model.ScriptableObjects;
using BravoNor.Mvc.Events;
using strange.extensions.context.api;
using strange.extensions.signal.impl;
using EngineLib.Utilities;
using UnityEngine;
using BravoNor.Core.ScriptableObjects;
using strange.extensions.injector.api;
using BravoNor.LoadingScreens;
using BravoNor.HeadQuarters;
using BravoNor.Core.ECS;
using BravoNor.Game;
using BravoNor.Game.CombatTutorial;
using BravoNor.Core.Animations;
using BravoNor.Core.Common;
using EngineLib.Features;
using BravoNor.MirrorMatch;

namespace BravoNor.AutomationServer
{
    /// <summary>
    /// Named timing entry; the prefix groups entries, e.g. prefix "Boot_" and name "Login" give
    /// "Boot_Login".
    /// </summary>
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
