/*
 * Passive view for PvP mode and faction selection. UI actions enter through the Send methods and
 * leave as signals for the mediator. The mediator pushes state back through the setters, which fan
 * it out to the navigation, mode, faction and rank child views. Transitions are driven by calling
 * Play on the faction select view.
 */
using BravoNor.Engine;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.PVP
{
    public class PvpModeSelectView : View
    {
        public PvpModeNavigationView NavigationView;
        public PvpModeView CasualView;
        public PvpModeView RankedView;
        public PvpRankWidgetView RankWidget;
        public PvpFactionSelectView FactionSelectView;

        /// <summary>
        /// Mode and faction travel as raw strings; the mediator's persister turns them into PvpMode
        /// and FactionType.
        /// </summary>
        public readonly Signal<string> ModeSelectedSignal = new Signal<string>();
        public readonly Signal<string> FactionSelectedSignal = new Signal<string>();
        public readonly Signal PlayPressedSignal = new Signal();

        /// <summary>
        /// Dispatches the mode string for the mediator to persist.
        /// </summary>
        public void SendSelectModeNotification(string mode)
        {
            ModeSelectedSignal.Dispatch(mode);
        }

        public void SendSelectFactionNotification(string factionString)
        {
            FactionSelectedSignal.Dispatch(factionString);
        }
        
        /// <summary>
        /// The mediator saves selections and starts matchmaking when this signal fires.
        /// </summary>
        public void SendPlayNotification()
        {
               PlayPressedSignal.Dispatch();
        }
        
        /// <summary>
        /// Every child view receives the same mode and decides its own selected state from it.
        /// </summary>
        public void SetMode(PvpMode mode)
        {
            NavigationView.SetMode(mode);
            CasualView.SetMode(mode);
            RankedView.SetMode(mode);
            FactionSelectView.SetMode(mode);
        }

        /// <summary>
        /// Only Plants and Zombies change the selection; any other faction value leaves the faction
        /// view as it was.
        /// </summary>
        public void SetFaction(FactionType faction)
        {
            switch (faction)
            {
                case FactionType.Plants:
                    FactionSelectView.SelectPlants();
                    break;
                case FactionType.Zombies:
                    FactionSelectView.SelectZombies();
                    break;
            }
        }

        /// <summary>
        /// The factory is passed through to the faction view, which creates its own deck widgets.
        /// </summary>
        public void CreateDeckWidgets(DeckWidgetFactory factory)
        {
            FactionSelectView.SetDeckWidgets(factory);
        }

        public void SetPlantDeck(DeckWidgetConfigurator configurator)
        {
            FactionSelectView.SetPlantDeck(configurator);
        }
        
        public void SetZombieDeck(DeckWidgetConfigurator configurator)
        {
            FactionSelectView.SetZombieDeck(configurator);
        }

        /// <summary>
        /// Both mode panels get the same play state, because only the selected one is shown as
        /// active.
        /// </summary>
        public void SetIsPlayEnabled(bool isEnabled)
        {
            CasualView.SetIsPlayEnabled(isEnabled);
            RankedView.SetIsPlayEnabled(isEnabled);
        }

        /// <summary>
        /// Reads the current profile data once; the widget is not refreshed here when PvP data
        /// later changes.
        /// </summary>
        public void SetRankData(PvpRankViewDataProvider dataProvider)
        {
            RankWidget.SetData(dataProvider.GetCurrentProfileData());
        }

        /// <summary>
        /// The default state is reached with a single transition.
        /// </summary>
        public void ShowDefaultState()
        {
            TransitionToNextState();
        }

        public void TransitionToNextState()
        {
            FactionSelectView.Play();
        }
    }
}
