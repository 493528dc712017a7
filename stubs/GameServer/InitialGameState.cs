// Stand-in server: the starting state of a PvP game, built with the project's engine (003) and
// serialized with its serializer (001), as the client's InitialGameState handler reads it. The
// state holds the two players (ids and factions from matchmaking) and the random seed both
// clients continue from.
using System;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public static class InitialGameState
    {
        public static JObject Build(string[] playerIds, string[] factions, ulong seed)
        {
            var serializer = new ModelSerializationPlatform(new BitSmasher());
            var model = new EntityModel();
            for (int i = 0; i < playerIds.Length; i++)
            {
                var player = model.CreateEntity();
                player.AddComponent<Player>();
                var idData = player.AddComponent<PlayerIdData>();
                idData.PlayerId = playerIds[i];
                idData.EntityId = player.Id;
                if (factions[i] == "P")
                {
                    player.AddComponent<Plants>();
                }
                else
                {
                    player.AddComponent<Zombies>();
                }
            }
            var rng = new RngSeedData { Seed = seed, Calls = 0 };
            return new JObject
            {
                [PvPDataKey.Type] = PvpResponseType.GAME_INIT,
                [GameInitResponse.ENTITY_MODEL_KEY] = Convert.ToBase64String(serializer.Serialize(model)),
                [GameInitResponse.RNG_SEED_DATA_KEY] = Convert.ToBase64String(serializer.Serialize(rng))
            };
        }
    }
}
