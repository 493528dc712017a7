/*
 * Keeps a named, app-wide action log that other code appends to through Add, but only in debug
 * builds; release builds drop every entry. The log is registered in Start and unregistered on
 * destroy, so entries added before Start go into a log that is not yet attached.
 */
using UnityEngine;

namespace Carrot 
{
    [AddComponentMenu("Carrot/Cheats/Carrot Action Log")]
    public class CarrotActionLog : SingletonMonoBehaviour<CarrotActionLog> 
    {
        /// <summary>
        /// Owned by this component; the same instance is attached in Start and detached in
        /// OnDestroy.
        /// </summary>
        public CarrotLog log = new CarrotLog();
        
        public void Start() 
        {
            log.Name = "Action Log";
            log.Attach();
        }

        protected override void OnDestroy() 
        {
            log.Detach();
        }

        /// <summary>
        /// Shorthand for Add with Info verbosity.
        /// </summary>
        public void Add(string text) 
        {
            if (Debug.isDebugBuild) 
            {
                log.Add(text, CarrotLogVerbosity.Info);
            }
        }

        public void Add(string text, CarrotLogVerbosity verbosity) 
        {
            if (Debug.isDebugBuild) 
            {
                log.Add(text, verbosity);
            }
        }
    }
}
