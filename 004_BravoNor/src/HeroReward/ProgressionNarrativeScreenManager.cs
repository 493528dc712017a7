/*
 * Decides whether a progression node's pre-game or post-game narrative should play and, if so,
 * loads it as a screen. The caller's completion action runs either at once or after the narrative
 * finishes. A narrative is suppressed if it was already seen, if a client property turns
 * progression narratives off, or if the node was already played (pre-game) or won at least twice
 * (post-game). When the narrative finishes, its name is recorded as seen, local data is saved, the
 * shared screen is reset and popped.
 */
using System;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Engine.Data;
using BravoNor.LocalDataStore;
using BravoNor.Progression;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.HeroReward
{
    public class ProgressionNarrativeScreenManager
    {
        public const string HERO_NARRATIVE_LOCATION = "Prefabs/UI/HeroNarratives/";

        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public NarrativeLoadableScreen Screen { private get; set; }
        [Inject] public PvEProgressTracker PvEProgressTracker { private get; set; }
        [Inject] public LocalDataProvider LocalDataProvider { private get; set; }
        [Inject] public GatsClientInterface GatsClient { private get; set; }

        /// <summary>
        /// Set by LoadScreen and consumed by HandleNarrativeComplete; a second LoadScreen before
        /// the first narrative finishes overwrites both fields.
        /// </summary>
        private Action PassedInOnCompleteAction;
        private string CurrentNarrativeName;

        public virtual void ShowPreGameNarrative(ProgressionNode progressionNode, NodeConfig node, Action onNarrativeComplete)
        {
            int progressionId = progressionNode.ProgressionId;
            int nodeIndex = progressionNode.NodeIndex;

            string narrativeToShow = FindPreGameNarrativeToShow(progressionId, nodeIndex, node);
            ShowNarrative(onNarrativeComplete, narrativeToShow);
        }

        public virtual void ShowPostGameNarrative(ProgressionNode progressionNode, NodeConfig node, Action onNarrativeComplete)
        {
            int progressionId = progressionNode.ProgressionId;
            int nodeIndex = progressionNode.NodeIndex;
            string postGameNarrativeToShow = FindPostGameNarrativeToShow(progressionId, nodeIndex, node);
            ShowNarrative(onNarrativeComplete, postGameNarrativeToShow);
        }

        private void ShowNarrative(Action onNarrativeComplete, string narrativeName)
        {
            // With no narrative to show, the completion action runs synchronously, before this
            // method returns.
            if (String.IsNullOrEmpty(narrativeName))
            {
                onNarrativeComplete();
            }
            else
            {
                LoadScreen(narrativeName, onNarrativeComplete);
            }
        }

        private void HandleNarrativeComplete()
        {
            LocalData localData = LocalDataProvider.GetLocalData();
            // Recording the name here is what makes HasSeenNarrative suppress this narrative
            // afterwards.
            localData.NarrativesSeen.Add(CurrentNarrativeName);
            LocalDataProvider.PersistLocalData();
            // The injected screen object is reused, so its listener and prefab path are removed
            // here before the next LoadScreen adds them again.
            Screen.OnNarrativeComplete.RemoveListener(HandleNarrativeComplete);
            Screen.PrefabPaths.Clear();
            // The completion action runs before the narrative screen is popped.
            PassedInOnCompleteAction();
            ScreenLoader.PopScreenByName(Screen.Name);
        }

        private void LoadScreen(string narrativeName, Action passedInOnComplete)
        {
            PassedInOnCompleteAction = passedInOnComplete;
            CurrentNarrativeName = narrativeName;
            Screen.Name = "ProgressionNarrative";
            Screen.OnNarrativeComplete.AddListener(HandleNarrativeComplete);
            Screen.PrefabPaths.Add(HERO_NARRATIVE_LOCATION + narrativeName);
            Screen.EnableTouchScript = true;
            Screen.ScreenConfig = new ScreenConfig { UseFade = true };
            ScreenLoader.ReplaceScreenAndMaintainAsync(Screen);
        }

        private string FindPreGameNarrativeToShow(int progressionId, int nodeIndex, NodeConfig node)
        {
            bool narrativesDisabled = NarrativesDisabled();
            string nodeNarrative = node.PreGameConfig.Narrative;
            // Any single condition suppresses the narrative; for example, a node with one loss and
            // no wins skips its pre-game narrative even if that narrative was never seen.
            bool shouldSuppressNarrative =
                HasPreviouslyPlayedNode(progressionId, nodeIndex) ||
                HasSeenNarrative(nodeNarrative) ||
                narrativesDisabled;

            // An empty string makes ShowNarrative complete immediately.
            return shouldSuppressNarrative ? string.Empty : nodeNarrative;
        }

        private string FindPostGameNarrativeToShow(int progressionId, int nodeIndex, NodeConfig node)
        {
            bool narrativesDisabled = NarrativesDisabled();
            string nodeNarrative = node.PostGameConfig.Narrative;
            bool shouldSuppressNarrative =
                HasPreviouslyWonNode(progressionId, nodeIndex) ||
                HasSeenNarrative(nodeNarrative) ||
                narrativesDisabled;

            return shouldSuppressNarrative ? string.Empty : nodeNarrative;
        }

        private bool HasSeenNarrative(string narrative)
        {
            LocalData localData = LocalDataProvider.GetLocalData();
            return localData.NarrativesSeen.Contains(narrative);
        }

        private bool HasPreviouslyPlayedNode(int progressionId, int nodeIndex)
        {
            int losses = PvEProgressTracker.GetLosses(progressionId, nodeIndex);
            int wins = PvEProgressTracker.GetWins(progressionId, nodeIndex);
            bool hasPreviouslyPlayed = losses + wins > 0;
        
            return hasPreviouslyPlayed;
        }

        private bool HasPreviouslyWonNode(int progressionId, int nodeIndex)
        {
            int wins = PvEProgressTracker.GetWins(progressionId, nodeIndex);
            // One win gives false and two give true, so a single win does not suppress the
            // post-game narrative.
            return wins > 1;
        }

        private bool NarrativesDisabled()
        {
            // With false passed as the fallback, narratives stay enabled unless the property is
            // set to true.
            return GatsClient.GetBooleanProperty("TurnOffNarratives_Progression", false);
        }
    }
}
