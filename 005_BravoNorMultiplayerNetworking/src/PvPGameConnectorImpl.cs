/*
 * Sends one game play to the server. The play's bytes are base64-encoded and put into a game
 * message together with the play type and the next play id. That message is serialized to JSON and
 * handed to PvpPlayPoster, which posts plays one at a time in order.
 */
using BravoNor.Multiplayer.Config;
using System;
using BravoNor.Core.Serialization;
using BravoNor.Engine;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    public class PvPGameConnectorImpl : PvPGameConnector
    {
        [Inject] public MultiplayerUrlFactory MultiplayerConfig { private get; set; }
        [Inject] public PvpPlayPoster Poster { private get; set; }
        [Inject] public JsonWrapper JsonWrapper { private get; set; }
        [Inject] public PvpGameMessageFactory MessageFactory { private get; set; }
        [Inject] public PlayIdProvider IdProvider { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }

        public void Send(string type, byte[] bytes)
        {
            var url = MultiplayerConfig.GetUrl(MpCompleteUrl.PvPPlay);
            var serialized = CreateSerializedMessage(type, bytes);
            Poster.Post(url, serialized);
        }

        string CreateSerializedMessage(string type, byte[] bytes)
        {
            var messageDictionary = MessageFactory.CreateGameMessage();
            messageDictionary[PvPDataKey.Type] = type;
            // Each Send takes an id from the singleton PlayIdProvider, so ids rise by one per play
            // across every connector instance.
            messageDictionary[PvPDataKey.PlayId] = IdProvider.NextPlayId().ToString();
            messageDictionary[PvPDataKey.Play] = Convert.ToBase64String(bytes);

            return JsonWrapper.Serialize(messageDictionary);
        }
    }
}
