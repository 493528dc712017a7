/*
 * Builds and sends one end-of-match gameplay metric from the injected CopernicusGameplayEvent.
 * Execute picks the PvP or PvE table and starts from the client's base payload with some device
 * and lifetime fields removed. It then adds fields shared by both modes, then mode-specific
 * fields, and sends the result. Only the PvP send passes the sampling key provider. Both players'
 * cards are flattened into numbered keys, and each list holds main deck cards followed by
 * superpower cards.
 */
using System.Collections;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Common.AssetBundles;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.PVP;
using BravoNor.Multiplayer.Config;
using BravoNor.Utilities;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusGameplayEventCommand : HeroesCommand
    {
        public const string PVP_TABLE_NAME = "Gameplay_PvP";

        public const string PVE_TABLE_NAME = "Gameplay_PvE";

        public const string ASSET_VERSION_KEY = "AssetVersion";

        public const string MATCHID_KEY = "MatchID";

        public const string END_OF_GAME_STATE_STRING_KEY = "EndOfGameStateString";

        [Inject]
        public CopernicusGameplayEvent CopernicusGameplayEvent { private get; set; }

        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public AssetBundleInfoProvider AssetBundleInfoProvider { private get; set; }

        [Inject]
        public PvpSamplingKeyProvider SamplingKeyProvider { private get; set; }
        
        public override void Execute()
        {
            // Base payload keys that neither gameplay table takes; ExceptKeys filters them out
            // before any field is added.
            var fieldsNotCommonToModes = new string[] { "TransactionCount", "OSVersion", "HardwareVersion", "Connected", "LifetimeGames" };
            var isPvP = CopernicusGameplayEvent.IsPvPMatch;
            var tableName = GetTableName(isPvP);
            
            // Hashtable.Add throws on a duplicate key, so no key added below may survive in the
            // filtered base payload.
            var payload = CopernicusClient.GetBasePayload().ExceptKeys(fieldsNotCommonToModes);
            AddCommonPayloadItems(payload);
            
            if (isPvP)
            {
                // FUEComplete stays in PvE payloads but is dropped for PvP; Remove does nothing
                // when the key is absent.
                payload.Remove("FUEComplete");
                AddPvpPayloadItems(payload);
                CopernicusClient.SendMetric(tableName, payload, SamplingKeyProvider);
            }
            else
            {
                AddPvePayloadItems(payload);
                CopernicusClient.SendMetric(tableName, payload);
            }
        }
        
        private void AddPvePayloadItems(Hashtable payload)
        {
            payload.Add("PvEElo", CopernicusGameplayEvent.NewPlayerElo);
            payload.Add("PvEEloChange", CopernicusGameplayEvent.PlayerEloChange);
            payload.Add("ProgressionID", CopernicusGameplayEvent.ProgressionId);
            payload.Add("NodeID", CopernicusGameplayEvent.NodeId);
            payload.Add("TimesHeroPowerUsed", CopernicusGameplayEvent.TimesHeroPowerUsed);
            payload.Add("TimesBlocked", CopernicusGameplayEvent.TimesBlocked);
            payload.Add("GemsCollected", CopernicusGameplayEvent.GemsEarned);
            payload.Add("CurrentGemBalance", CopernicusGameplayEvent.CurrentGemBalance);
            payload.Add("DeckID", CopernicusGameplayEvent.PlayerDeckId);
            payload.Add("RewardChoiceOne", CopernicusGameplayEvent.RewardChoiceOne);
            payload.Add("RewardChoiceTwo", CopernicusGameplayEvent.RewardChoiceTwo);
            payload.Add("RewardChosen", CopernicusGameplayEvent.RewardChosen);
        }
        
        private void AddPvpPayloadItems(Hashtable payload)
        {
            // PvP reports the same reward fields as PvE under different key names, e.g.
            // AwardOffered1 instead of RewardChoiceOne.
            payload.Add(MATCHID_KEY, CopernicusGameplayEvent.PvpMatchId);
            payload.Add("LifetimePvPGames", CopernicusGameplayEvent.LifetimePvpGames);
            payload.Add("TimeToMatch", CopernicusGameplayEvent.TimeToMatch);
            payload.Add("HeroPowerUsed", CopernicusGameplayEvent.TimesHeroPowerUsed);
            payload.Add("AwardOffered1", CopernicusGameplayEvent.RewardChoiceOne);
            payload.Add("AwardOffered2", CopernicusGameplayEvent.RewardChoiceTwo);
            payload.Add("AwardChosen", CopernicusGameplayEvent.RewardChosen);
            payload.Add("DuplicatePlays", CopernicusGameplayEvent.NumDuplicatePlays);
            payload.Add("GameMode", CopernicusGameplayEvent.PvpGameMode);
            payload.Add("StarsEarned", CopernicusGameplayEvent.StarsEarned);
            payload.Add("StarBalance", CopernicusGameplayEvent.StarBalance);
            payload.Add("PlayerRank", CopernicusGameplayEvent.PlayerRank);
        }
        
        private void AddCommonPayloadItems(Hashtable payload) 
        {
            payload.Add("HeroUsed", CopernicusGameplayEvent.HeroUsed);
            // The int cast drops any fraction of a floating time, so 95.8 seconds is sent as 95.
            payload.Add("GameTime", (int) CopernicusGameplayEvent.GameTimeSeconds);
            payload.Add("EndOfGameState", (int) CopernicusGameplayEvent.EndOfGameState);
            // The end state goes out twice, as its numeric value and as its enum name.
            payload.Add(END_OF_GAME_STATE_STRING_KEY,CopernicusGameplayEvent.EndOfGameState.ToString());
            payload.Add("NumberOfRounds", CopernicusGameplayEvent.TurnCount);
            payload.Add("NetworkUp", CopernicusGameplayEvent.IsNetworkUp);
            payload.Add(ASSET_VERSION_KEY, AssetBundleInfoProvider.GetLoadedVersion());
            
            // The lazy sequence is materialized so it can be indexed. Keys are numbered from 1, so
            // three main cards plus two superpowers give PlayerCard1 through PlayerCard5.
            var playerCards = new List<int>(GetCardIds(CopernicusGameplayEvent.PlayerDeckData, CopernicusGameplayEvent.HeroUsed));
            // Opponent cards use the AICard prefix in both modes, PvP included.
            var aiCards = new List<int>(GetCardIds(CopernicusGameplayEvent.OpponentDeckData, CopernicusGameplayEvent.OpponentHeroId));
            for (var i = 0; i < playerCards.Count; i++)
            {
                payload.Add("PlayerCard" + (i + 1), playerCards[i]);
            }
            for (var i = 0; i < aiCards.Count; i++)
            {
                payload.Add("AICard" + (i + 1), aiCards[i]);
            }
        }
        
        /// <summary>
        /// Lazy iterator that runs only when enumerated. A null deck yields nothing. Otherwise it
        /// yields the main deck cards when that list exists, then the override superpowers if there
        /// are any. With no overrides, it yields the hero's own superpowers, looked up by heroId.
        /// An empty heroId or an unknown hero adds no superpowers.
        /// </summary>
        private IEnumerable<int> GetCardIds(BravoNor.Core.Utilities.DeckData deckData, string heroId)
        {
            if (deckData == null)
            {
                yield break;
            }

            if (deckData.MainDeckCardIds != null)
            {
                for (var i = 0; i < deckData.MainDeckCardIds.Count; i++)
                {
                    yield return deckData.MainDeckCardIds[i];
                }
            }
            
            if (deckData.SuperpowerOverrideCardIds.Count > 0)
            {
                for (var i = 0; i < deckData.SuperpowerOverrideCardIds.Count; i++)
                {
                    yield return deckData.SuperpowerOverrideCardIds[i];
                }
            }
            else
            {
                var heroData = string.IsNullOrEmpty(heroId) ? null : HeroDataService.GetHero(heroId);

                if (heroData != null)
                {
                    for (var i = 0; i < heroData.SuperpowerCardIds.Count; i++)
                    {
                        yield return heroData.SuperpowerCardIds[i];
                    }
                }
            }
        }
        
        private string GetTableName(bool isPvP)
        {
            return isPvP ? PVP_TABLE_NAME : PVE_TABLE_NAME;
        }
    }
}
