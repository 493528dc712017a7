/*
 * Handles the request to play a chosen progression node. If the deck ID in the game config fails
 * validation, it dispatches InvalidDeckSelectedSignal and stops. Otherwise it saves the current
 * hero and deck as recent, then writes the node, the player identity and any forced hero or deck
 * into the game config, and shows the pre-game narrative. In the narrative's callback it
 * dispatches the normal selection flow signal. The exception is a node that skips hero select and
 * has both a hero and a deck: there it finalizes the deck and dispatches the signal chosen by the
 * game-type decider.
 */
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Multiplayer.Identity;
using BravoNor.Progression;
using BravoNor.Common;
using BravoNor.HeroReward;
using BravoNor.HeroSelect;
using strange.extensions.signal.impl;

namespace BravoNor.ProgressionScreen
{
    public class ShowWhatsAfterProgressionScreenSignal : Signal<ProgressionNode> { }

    public class ShowWhatsAfterProgressionScreenCommand : HeroesCommand
    {
        [Inject]
        public ProgressionNode SelectedNode { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public NodeSelectedForPlaySignal NodeSelectedForPlaySignal { private get; set; }

        [Inject]
        public NodeDataService NodeDataService { private get; set; }

        [Inject]
        public GameTypeSignalDecider SignalDecider { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public FinalizeDeckSignal FinalizeDeckSignal { private get; set; }

        [Inject]
        public ProgressionNarrativeScreenManager ProgressionNarrativeScreenManager { private get; set; }

        [Inject]
        public AuthedIdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public SelectedDeckProvider DeckProvider { private get; set; }

        [Inject]
        public InvalidDeckSelectedSignal InvalidDeckSelectedSignal { private get; set; }

        [Inject]
        public RecentDeckHelper RecentDeckHelper { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        // Section: Public API

        public override void Execute()
        {
            // Keeps the command alive past Execute, since the valid path finishes in the narrative
            // callback; both the invalid path and TransitionToHeroSelect end with Release.
            Retain(); // Needed for some reason...

            TryToPlaySelectedNodeWithSelectedDeck();
        }

        // Section: Play Behavior

        private void TryToPlaySelectedNodeWithSelectedDeck()
        {
            bool hasValidDeckSelection = DeckProvider.IsValidDeck( GameConfig.PlayerSelectionData.DeckId );

            if( hasValidDeckSelection )
            {
                PlayGame();
            }
            else
            {
                HandleInvalidDeckSelected();
            }
        }

        private void PlayGame()
        {
            NodeConfig node = NodeDataService.GetNode(SelectedNode.NodeId);

            // Saved before the config is overwritten, so the recent deck records the player's own
            // hero and deck, not a node's forced ones.
            SaveRecentDeck();
            SetSelectionsOnGameConfig(node);
            ShowNarrativeIfNeeded(node);
        }

        // Section: Invalid Deck Behavior

        private void HandleInvalidDeckSelected()
        {
            InvalidDeckSelectedSignal.Dispatch();
            Release();  // Needed for some reason...
        }

        // Section: Support

        void SaveRecentDeck()
        {
            // The faction comes from the hero currently in the selection.
            FactionType faction = HeroDataService.GetHero(GameConfig.PlayerSelectionData.HeroId).Faction;
            RecentDeckHelper.SaveRecentDeck(faction, GameConfig.PlayerSelectionData.HeroId, GameConfig.PlayerSelectionData.DeckId);
        }

        void SetSelectionsOnGameConfig(NodeConfig node)
        {
            GameConfig.ProgressionNode = SelectedNode;
            GameConfig.PlayerSelectionData.PlayerId = IdentityProvider.GetIdentity();
            // A Forced hero selection replaces the player's hero with the node's; any other mode
            // keeps the player's choice.
            GameConfig.PlayerSelectionData.HeroId = node.PlayerConfig.HeroSelection == HeroSelectionMode.Forced
                ? node.PlayerConfig.HeroId
                : GameConfig.PlayerSelectionData.HeroId;
            // A non-empty node deck ID overrides the player's deck, so a node can impose a deck
            // even though validation ran on the player's own.
            GameConfig.PlayerSelectionData.DeckId = !string.IsNullOrEmpty(node.PlayerConfig.DeckId)
                ? node.PlayerConfig.DeckId
                : GameConfig.PlayerSelectionData.DeckId;

            GameConfig.LocalPlayerIsAI = GameConfig.CheatPlayAsAI;

        }

        void ShowNarrativeIfNeeded(NodeConfig node)
        {
            // Reads the node just stored by SetSelectionsOnGameConfig, so that step must run
            // first.
            var progressionNodeData = GameConfig.ProgressionNode;
            ProgressionNarrativeScreenManager.ShowPreGameNarrative(progressionNodeData, node, () =>
            {
                TransitionToHeroSelect(node);
            });
        }

        void TransitionToHeroSelect(NodeConfig node)
        {
            // Skipping hero select needs both a hero and a deck on the node; with either missing
            // it logs a warning and falls back to the normal selection flow signal.
            if (node.SkipHeroSelect)
            {
                // Validate that we have enough information to play the game.
                if (string.IsNullOrEmpty(node.PlayerConfig.HeroId))
                {
                    Logger.LogWarning("PVE", string.Format("Node {0} wants to skip hero select, but no default hero.", node.PreGameConfig.Name));
                    NodeSelectedForPlaySignal.Dispatch();
                }
                else if (string.IsNullOrEmpty(node.PlayerConfig.DeckId))
                {
                    Logger.LogWarning("PVE",string.Format("Node {0} wants to skip hero select, but no default deck.", node.PreGameConfig.Name));
                    NodeSelectedForPlaySignal.Dispatch();
                }
                else
                {
                    // The deck is finalized before the game-type signal is dispatched.
                    FinalizeDeckSignal.Dispatch();
                    SignalDecider.Decide().Dispatch();
                }
            }
            else
            {
                NodeSelectedForPlaySignal.Dispatch();
            }

            Release(); // Needed for some reason...
        }
    }

}
