/*
 * Scene component that receives a login status as a string, parses it to an int and dispatches it
 * as GameCenterLoginStatusChangedSignal.
 */
using strange.extensions.injector.api;
using UnityEngine;

namespace IxlaRia
{
    public class GameCenterLoginStatusBroadcastHandler : MonoBehaviour, IGameCenterLoginStatusBroadcastHandler
    {
        [Inject]
        public GameCenterLoginStatusChangedSignal GameCenterLoginStatusChangedSignal 
        {
            get;
            set;
        }

        /// <summary>
        /// For example, "1" is dispatched as 1; a non-numeric or null string makes int.Parse throw,
        /// and nothing is dispatched.
        /// </summary>
        public void GameCenterLoginChanged(string status)
        {
            GameCenterLoginStatusChangedSignal.Dispatch(int.Parse(status));
        }
    }
}
