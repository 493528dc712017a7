/*
 * Holds the two PvP dialogs: waiting for the opponent to reconnect, and opponent disconnected. The
 * disconnected dialog replaces the waiting one, and its close button is exposed as the quit signal
 * the mediator listens to.
 */
using UnityEngine;
using UnityEngine.UI;
using BravoNor.UI;
using BravoNor.Application;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using BravoNor.Matchmaking;
using BravoNor.Core.Data;

namespace BravoNor.Game
{
    public class PvpDialogsView : View
    {
    	public GameDialogView WaitingOnOpponentDialog;
        public GameDialogView OpponentDisconnectedDialog;

        public void ShowWaitingForOpponentToReconnectDialog( float delay )
        {
            WaitingOnOpponentDialog.Show( delay );
        }

        public void ShowOpponentDisconnectedDialog()
        {
            // Hides the waiting dialog first, so only one dialog shows.
            WaitingOnOpponentDialog.Hide();
            OpponentDisconnectedDialog.Show();
        }

        public void HideAllDialogs()
        {
            WaitingOnOpponentDialog.Hide();
            OpponentDisconnectedDialog.Hide();
        }

        public Signal PressQuitSignal
        {
            get
            {
                return OpponentDisconnectedDialog.OnCloseClicked;
            }
        }
    }
}
