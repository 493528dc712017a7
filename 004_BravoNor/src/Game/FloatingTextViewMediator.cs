/*
 * Shows the phase, victory and wave banners during a match by reacting to game signals. On
 * registration it creates one text object per banner, passing the view's game object, and then
 * subscribes its handlers. Removal destroys those objects and unsubscribes the same handlers. Each
 * handler picks a banner and hands it to FloatingTextController. A count of zombies entering the
 * yard, reset when the zombie main phase starts, drives the huge wave banner.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Game
{
    public class FloatingTextViewMediator : Mediator
    {
        /// <summary>
        /// Counts the zombies that entered the yard since the last zombie main phase started; it is
        /// zero before any such phase.
        /// </summary>
        private int NumZombiesPlayed;

        [Inject]
        public FloatingTextViewComponent View { private get; set; }

        [Inject]
        public FloatingTextController FloatingTextController { private get; set; }

        [Inject]
        public PlantMainPhaseStartSignal PlantMainPhaseStartSignal { private get; set; }

        [Inject]
        public ZombieMainPhaseStartSignal ZombieMainPhaseStartSignal { private get; set; }

        [Inject]
        public ZombieSurprisePhaseWantsInputSignal ZombieSurprisePhaseStartSignal { private get; set; }

        [Inject]
        public CombatPhaseStartSignal CombatPhaseStartSignal { private get; set; }

        [Inject]
        public GameWonSignal GameWonSignal { private get; set; }

        [Inject]
        public GameLostSignal GameLostSignal { private get; set; }

        [Inject]
        public ZombieEnteredYardSignal ZombieEnteredYardSignal { private get; set; }

        [Inject]
        public CurrentNodeConfigGrabber NodeGrabber { private get; set; }
    
        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public ObjectLifecycleManager Destroyer { private get; set; }

        public override void OnRegister()
        {
            // Banners are created before any listener is added, so no handler can run while a text
            // field is still unset.
            InstantiateViewPrefabs();
            
            PlantMainPhaseStartSignal.AddListener(HandlePlantMainPhaseStart);
            ZombieMainPhaseStartSignal.AddListener(HandleZombieMainPhaseStart);
            ZombieSurprisePhaseStartSignal.AddListener(HandleZombieSurprisePhaseStart);
            CombatPhaseStartSignal.AddListener(HandleCombatPhaseStart);
            GameWonSignal.AddListener(HandleGameWon);
            GameLostSignal.AddListener(HandleGameLost);
            ZombieEnteredYardSignal.AddListener(HandleZombiePlayed);
        }

        private void InstantiateViewPrefabs()
        {
            // Each banner prefab is instantiated with the view's game object and stored back on
            // the view; DestroyViewPrefabs later reads these eight fields to free them.
            View.ReadySetPlayText = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(View.ReadySetPlayPrefabPath, View.GetGameObject());
            View.PlantsPlayText = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(View.PlantsPlayPrefabPath, View.GetGameObject());
            View.ZombiesPlayText = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(View.ZombiesPlayPrefabPath, View.GetGameObject());
            View.ZombieTricksText = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(View.ZombieTricksPrefabPath, View.GetGameObject());
            View.FightText = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(View.FightPrefabPath, View.GetGameObject());
            View.PlantsWinText = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(View.PlantsWinPrefabPath, View.GetGameObject());
            View.ZombiesWinText = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(View.ZombiesWinPrefabPath, View.GetGameObject());
            View.HugeWaveText = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(View.HugeWavePrefabPath, View.GetGameObject());
        }
        
        public override void OnRemove()
        {
            // Tears down exactly what OnRegister set up: the eight banner objects and the seven
            // handlers.
            DestroyViewPrefabs();
            
            PlantMainPhaseStartSignal.RemoveListener(HandlePlantMainPhaseStart);
            ZombieMainPhaseStartSignal.RemoveListener(HandleZombieMainPhaseStart);
            ZombieSurprisePhaseStartSignal.RemoveListener(HandleZombieSurprisePhaseStart);
            CombatPhaseStartSignal.RemoveListener(HandleCombatPhaseStart);
            GameWonSignal.RemoveListener(HandleGameWon);
            GameLostSignal.RemoveListener(HandleGameLost);
            ZombieEnteredYardSignal.RemoveListener(HandleZombiePlayed);
        }

        private void DestroyViewPrefabs()
        {
            Destroyer.Destroy(View.ReadySetPlayText);
            Destroyer.Destroy(View.PlantsPlayText);
            Destroyer.Destroy(View.ZombiesPlayText);
            Destroyer.Destroy(View.ZombieTricksText);
            Destroyer.Destroy(View.FightText);
            Destroyer.Destroy(View.PlantsWinText);
            Destroyer.Destroy(View.ZombiesWinText);
            Destroyer.Destroy(View.HugeWaveText);
        }

        private void HandlePlantMainPhaseStart()
        {
            // ShowReadySetPlay works as a one-shot flag. The first plant main phase where the
            // local player is plants and the node enables it shows ReadySetPlay and clears the
            // flag. Every later plant phase, and every plant phase for a zombie player, shows the
            // plants play banner instead.
            if (GameModel.IsLocalPlayerPlants() && View.ShowReadySetPlay && NodeGrabber.GrabCurrentConfig().EnableReadySetPlant)
            {
                FloatingTextController.CreateTextAnimation(View.ReadySetPlayText, true);
                View.ShowReadySetPlay = false;
            }
            else
            {
                FloatingTextController.CreateTextAnimation(View.PlantsPlayText, false);
            }
        }
        
        private void HandleZombieMainPhaseStart()
        {
            // Resetting here starts a fresh huge wave count for each zombie turn.
            NumZombiesPlayed = 0;

            // This is the same one-shot rule as the plant handler, but for a local zombie player.
            // Both handlers clear the one View flag, so ReadySetPlay appears at most once while
            // the flag stays cleared.
            if (!GameModel.IsLocalPlayerPlants() && View.ShowReadySetPlay && NodeGrabber.GrabCurrentConfig().EnableReadySetPlant)
            {
                FloatingTextController.CreateTextAnimation(View.ReadySetPlayText, true);
                View.ShowReadySetPlay = false;
            }
            else
            {
                FloatingTextController.CreateTextAnimation(View.ZombiesPlayText, false);
            }
        }
        
        private void HandleZombieSurprisePhaseStart()
        {
            FloatingTextController.CreateTextAnimation(View.ZombieTricksText, false);
        }

        private void HandleCombatPhaseStart()
        {
            FloatingTextController.CreateTextAnimation(View.FightText, false);
        }

        private void HandleGameWon(MatchResult result)
        {
            // The banner follows the winning faction: a plant player who wins sees PlantsWinText,
            // and a zombie player who wins sees ZombiesWinText.
            FloatingTextController.CreateTextAnimation(GameModel.IsLocalPlayerPlants() ? View.PlantsWinText : View.ZombiesWinText, true);
        }

        private void HandleGameLost(MatchResult result)
        {
            // A loss shows the opponent's faction as the winner, so a plant player who loses sees
            // ZombiesWinText.
            FloatingTextController.CreateTextAnimation(GameModel.IsLocalPlayerPlants() ? View.ZombiesWinText : View.PlantsWinText, true);
        }

        private void HandleZombiePlayed()
        {
            NumZombiesPlayed++;
            // Equality rather than >= fires the banner once per zombie turn. With a threshold of
            // 3, the third zombie shows it and the fourth does not. A threshold of zero or below
            // never matches, because the count is at least 1 here.
            if (NumZombiesPlayed == View.NumberOfZombiesForHugeWaveText)
            {
                FloatingTextController.CreateTextAnimation(View.HugeWaveText, true);
            }
        }
    }
}
