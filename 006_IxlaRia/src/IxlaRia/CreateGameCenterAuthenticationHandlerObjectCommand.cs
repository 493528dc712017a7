/*
 * Creates a scene GameObject to receive Game Center login status messages and makes it the
 * injected handler. The object is named by the authentication manager, and that same name is then
 * sent to the plugin. The GameObject must exist, be rebound and be injected before the name is
 * sent.
 */
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia
{
    public class CreateGameCenterAuthenticationHandlerObjectCommand : Command
    {
        [Inject]
        public IGameCenterAuthenticationManager GameCenterAuthenticationManager 
        {
            get;
            set;
        }

        public override void Execute()
        {
            var gameCenterAuthenticationManager = new GameObject(GameCenterAuthenticationManager.AuthenticatorManagerName);
            var loginStatusBroadcastHandler = gameCenterAuthenticationManager.AddComponent<GameCenterLoginStatusBroadcastHandler>();

            // GameCenterBinder already binds this interface to a type, so it is removed first and
            // then bound to this exact component instance.
            injectionBinder.Unbind<IGameCenterLoginStatusBroadcastHandler>();
            injectionBinder.Bind<IGameCenterLoginStatusBroadcastHandler>().ToValue(loginStatusBroadcastHandler).ToSingleton();

            // AddComponent builds the component outside the injector, so its [Inject] signal
            // property is filled only by this call.
            injectionBinder.injector.Inject(loginStatusBroadcastHandler);  
            GameCenterAuthenticationManager.SendGameCenterObjectNameToPlugin();
        }
    }
}
