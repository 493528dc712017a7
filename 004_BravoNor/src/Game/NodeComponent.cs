/*
 * Holds the inspector-authored setup of one game node on a GameObject and turns it into a
 * NodeConfig, either directly through ToNodeConfig or for JSON export through ToJsonObject. The
 * GameObject name is the node's identity: it becomes the config Id, and it is passed to the
 * pre-game and event converters and to every localization key. Game events are the GameEventData
 * components on the same GameObject, read in component order both when the config is built and
 * when strings are generated. String generation also gives missing event ids values from
 * NextEventId, so it changes the events and this component; building the config does not.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Editor;
using BravoNor.Engine;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    public class NodeComponent : MonoBehaviour, JsonEnabledAssetProcessor, LocalizedStringGenerator, NodeDataConverter
    {
        public PlayerParametersAsset DefaultParameters;
        public PlayerEntry OpponentData;
        public PlayerEntry UserData;
        public float EloGainMultiplier = 1f;
        public BoardEntry BoardData;
        public PreGameEntry PreGameData;
        public PostGameEntry PostGameData;
        public RepresentationEntry RepresentationData;

        public DesignStatus Status;
        public bool MustPlayAllPlayableCards;

        public string NickName;
        public bool DisableSurprisePhase;
        public bool HideSurpriseVisual;
        public bool DelayHeroIntros;
        public bool DisableDynamicDifficulty;
        public bool EnableReadySetPlant;
        public bool SkipHeroSelect;
        public int NextEventId;


        /// <summary>
        /// Replaces every entry with a fresh instance, with the opponent on the Zombies faction and
        /// the user on Plants; DefaultParameters, the flags, the multiplier and NextEventId are
        /// left unchanged.
        /// </summary>
        public void SetDefaults()
        {
            OpponentData = new PlayerEntry
            {
                Faction = FactionType.Zombies
            };
            UserData = new PlayerEntry
            {
                Faction = FactionType.Plants
            };
            BoardData = new BoardEntry();
            PreGameData = new PreGameEntry();
            PostGameData = new PostGameEntry();
            RepresentationData = new RepresentationEntry();
        }

        public NodeConfig ToNodeConfig()
        {
            // Throws MissingAssetIdException when no default parameters asset is assigned, before
            // any entry is converted.
            if (null == DefaultParameters)
            {
                throw new MissingAssetIdException("DefaultPlayerParameters");
            }
            // Each player config receives the result of its own CreateParameters call rather than
            // one shared call.
            NodeConfig config = new NodeConfig
            {
                Id = name,

                OpponentConfig = OpponentData.ToPlayerConfig(DefaultParameters.CreateParameters()),
                PlayerConfig = UserData.ToPlayerConfig(DefaultParameters.CreateParameters()),

                BoardConfig = BoardData.ToBoardConfig(),
                PreGameConfig = PreGameData.ToPreGameConfig(name),

                PostGameConfig = PostGameData.ToPostGameConfig(),

                MustPlayAllPlayableCards = MustPlayAllPlayableCards,
                DisableSurprisePhase = DisableSurprisePhase,
                HideSurpriseVisual = HideSurpriseVisual,
                DisableDynamicDifficulty = DisableDynamicDifficulty,
                EloGainMultiplier = EloGainMultiplier,
                EnableReadySetPlant = EnableReadySetPlant,
                DelayHeroIntros = DelayHeroIntros,
                RepresentationConfig = RepresentationData.ToRepresentationConfig(),
                SkipHeroSelect = SkipHeroSelect

            };
            // Event configs are appended after the rest of the config is built; events without an
            // id are converted as they are, because ids are only assigned during string
            // generation.
            AddGameEvents(config);

            return config;
        }

        private void AddGameEvents(NodeConfig config)
        {
            IEnumerable<GameEventData> gameEvents = GetGameEventComponents();
            foreach (GameEventData gameEvent in gameEvents)
            {
                config.GameEvents.Add(gameEvent.ToGameEventConfig(name));
            }
        }

        public void GenerateStrings(LocalizedStringWriter writer)
        {
            string prefix = NodeStringKeys.GetNodeBaseKey(name);
            // Clearing every key under this node's prefix, for example everything starting with
            // "Node_Forest:" for a node named Forest, drops the strings of removed events before
            // the current ones are written back.
            writer.RemoveKeysWithPrefix(prefix);
            
            PreGameData.GenerateStrings(writer, name);
            GenerateAllGameEventStrings(writer);
        }

        private void GenerateAllGameEventStrings(LocalizedStringWriter writer)
        {
            IEnumerable<GameEventData> gameEvents = GetGameEventComponents();
            foreach (GameEventData gameEvent in gameEvents)
            {
                GenerateStringsForGameEvent(writer, gameEvent);
            }
        }

        private void GenerateStringsForGameEvent(LocalizedStringWriter writer, GameEventData gameEvent)
        {
            if(!gameEvent.HasEventId())
            {
                // Pre-increment means a counter at 3 gives this event id 4 and stays at 4, so the
                // next event without an id receives 5; the counter is never decreased here.
                gameEvent.SetEventId(++NextEventId);
            }
            gameEvent.GenerateLocalizedStrings(writer, name);
        }

        private IEnumerable<GameEventData> GetGameEventComponents()
        {
            return GetComponents<GameEventData>();
        }

        public object ToJsonObject()
        {
            // JSON export goes through ToNodeConfig, so it throws the same exception when
            // DefaultParameters is missing.
            return ToNodeConfig();
        }
    }
}
