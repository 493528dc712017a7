/*
 * Checks the network status reported by the Nimble network bridge and calls one of two optional
 * callbacks on the injected response. When the status is not OK, it first loads the not-connected
 * screen and gives it the same response object, so that screen can also reach the callbacks.
 */
using Carrot;
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia
{
    public class CheckNetworkConnectivityCommand : strange.extensions.command.impl.Command
    {
        public CheckNetworkConnectivityCommand()
        {
        }
        
        [Inject]
        public CheckNetworkConnectivityResponse Response { get; set; }
        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

        public override void Execute()
        {
            if (CheckForInternetConnection())
            {
                if (Response.NetworkConnectedAction != null)
                {
                    Response.NetworkConnectedAction();
                }
            }
            else
            {
                NotConnectedView notConnectedView = ScreenLoader.LoadScreenView<NotConnectedView>(GlobalValues.NOT_CONNECTED_PREFAB);

                notConnectedView.Response = Response;
                
                if (Response.NetworkNotConnectedAction != null)
                {
                    Response.NetworkNotConnectedAction();
                }
            }
        }

        /// <summary>
        /// Only STATUS_OK counts as connected. Any other status value takes the not-connected
        /// branch.
        /// </summary>
        private bool CheckForInternetConnection()
        {
            return NimbleBridge_Network.GetComponent().GetNetworkStatus() 
                   == NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK;
        }
    }
}
