using BravoNor.Engine;
using BravoNor.PVP;
using IxlaRia;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace BravoNor.Social
{
    /// <summary>
    /// The game's part of the friend challenge screen: the faction and deck choice next to
    /// IxlaRia's challenge menu, and the opponent's PvP rank profile.
    /// </summary>
    public class HeroesChallengeMenuView : View
    {
        public PvpFactionSelectView FactionSelectView;
        public ChallengeMenuView ChallengeMenuView;
        public PvpProfileInstantiatingView OpponentProfile;

        public readonly Signal<string> FactionSelectedSignal = new Signal<string>();

        public void SendSelectFactionNotification(string factionString)
        {
            FactionSelectedSignal.Dispatch(factionString);
        }

        /// <summary>
        /// Only Plants and Zombies change the side view; any other value is ignored.
        /// </summary>
        public void SetFaction(FactionType faction)
        {
            if (faction == FactionType.Plants)
            {
                FactionSelectView.SelectPlants();
            }
            else if (faction == FactionType.Zombies)
            {
                FactionSelectView.SelectZombies();
            }
        }

        /// <summary>
        /// The faction's button can no longer be pressed; the other keeps its state.
        /// </summary>
        public void SetFactionButtonDisabled(FactionType faction)
        {
            Button button = faction == FactionType.Plants ? FactionSelectView.PlantButton : FactionSelectView.ZombieButton;
            button.interactable = false;
        }
    }
}
