/*
 * Chooses the multiplayer server URL and publishes it to the rest of the app. It takes a URL
 * stored in PlayerPrefs if there is one, and otherwise the server environment's base multiplayer
 * URL. The result goes into a new MultiplayerUrlFactory, which is bound as a cross-context
 * singleton.
 */
using System;
using BravoNor.Application;
using BravoNor.Multiplayer.Config;
using BravoNor.NetworkRequest;
using UnityEngine;

namespace BravoNor.Game
{
    public class BindMultiplayerConfigUrlsCommand : TimedCommand
    {
        
        [Inject]
        public ServerEnvironment ServerEnvironment { private get; set;}

        protected override void OnExecute()
        {
            // A stored value wins over the environment; a missing key yields the empty default,
            // which sends control to the fallback below.
            string url = PlayerPrefs.GetString("pvpUrlKey", String.Empty);

            if(String.IsNullOrEmpty(url))
            {
                url = ServerEnvironment.GetBaseMultiplayerUrl();
            }

            MultiplayerUrlFactory urlFactory = new MultiplayerUrlFactory();
            urlFactory.SetUrl(url);
            
            // CrossContext makes this one factory instance injectable in other Strange contexts as
            // well as this one.
            injectionBinder
                .Bind<MultiplayerUrlFactory>()
                .ToValue(urlFactory)
                .CrossContext()
                .ToSingleton();
        }
    }
}
