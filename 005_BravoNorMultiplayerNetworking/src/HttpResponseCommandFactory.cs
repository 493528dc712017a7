/*
 * Turns a parsed server response into an executable command. The "ty" entry of the response
 * dictionary selects a creation delegate, which fetches the matching executable from the injection
 * binder and hands it the whole response as Data. A response with no type or an unknown type
 * yields a NullExecutable. For InvalidDeck, the shared DeckValidationFailCounter decides between a
 * retry and a match failure.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class HttpResponseCommandFactory
    {
        private Dictionary<string, CreateExecutable> _creationDelegates;

        [Inject]
        public strange.extensions.injector.api.IInjectionBinder InstanceFactory { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public DeckValidationFailCounter BeanCounter { private get; set; }

        public HttpResponseCommandFactory()
        {
            // The mapping holds method groups bound to this instance, so the injected properties
            // they use are read only when Create runs, after injection has filled them.
            BuildSupportedExecutableMapping();
        }

        public virtual IExecutable Create(Dictionary<string, object> response)
        {
            // A null response is swapped for an empty dictionary for this lookup, which gives a
            // null type and therefore a NullExecutable.
            string responseType = GetReponseType(response);
            if (!ValidExecutable(responseType)) return new NullExecutable();
            return _creationDelegates[responseType](response);
        }

        private bool ValidExecutable(string responseType)
        {
            return !string.IsNullOrEmpty(responseType) && _creationDelegates.ContainsKey(responseType);
        }

        private void BuildSupportedExecutableMapping()
        {
            // Several types share an executable: WaitingForMatch and RepollForMatch both create
            // WaitingForMatchResponseExecutable, and MatchFailed and DuplicatePoll both create
            // MatchFailedExecutable.
            _creationDelegates = new Dictionary<string, CreateExecutable> 
            {
                {PvpResponseType.WAITING_FOR_MATCH, CreateJsonExecutable<WaitingForMatchResponseExecutable>},
                {PvpResponseType.MATCH_READY, CreateJsonExecutable<MatchReadyResponseExecutable>},
                {PvpResponseType.GAME_INIT, CreateJsonExecutable<PvpInitResponseExecutable>},
                {PvpResponseType.PLAY_RESPONSE, CreateJsonExecutable<PvpPlayResponseExecutable>},
                {PvpResponseType.REPOLL_FOR_MATCH, CreateJsonExecutable<WaitingForMatchResponseExecutable>},
                {PvpResponseType.PVP_MESSAGES, CreateJsonExecutable<PvpMessagesExecutable>},
                {PvpResponseType.JOIN_MATCH, CreateJsonExecutable<PvpImHereExecutable>},
                {PvpResponseType.MATCH_FAILED, CreateJsonExecutable<MatchFailedExecutable>},
                {PvpResponseType.PLAY, CreateJsonExecutable<PvpPlayExecutable>},
                {PvpResponseType.DUPLICATE_POLL, CreateJsonExecutable<MatchFailedExecutable>},
                {PvpResponseType.INVALID_DECK, CreateInvalidDeckExecutable}
              };
        }

        private JsonExecutable CreateInvalidDeckExecutable(Dictionary<string, object> response)
        {
            // Example: the first InvalidDeck response returns InvalidDeckExecutable, whose Execute
            // calls Increment. A second InvalidDeck before any Reset returns
            // MatchFailedExecutable, whose Execute calls Reset, so the next InvalidDeck is retried
            // again.
            if (BeanCounter.ShouldRetry())
            {
                return CreateJsonExecutable<InvalidDeckExecutable>(response);
            }
            return CreateJsonExecutable<MatchFailedExecutable>(response);
        }

        private static string GetReponseType(Dictionary<string, object> response)
        {
            JsonValueProvider jsonValueProvider = CreateJsonValueProvider(response);
            string responseType = jsonValueProvider.GetValue<string>("ty");
            return responseType;
        }

        private T CreateJsonExecutable<T>(Dictionary<string, object> response) where T : JsonExecutable
        {
            var jsonExecutable = InstanceFactory.GetInstance<T>();
            jsonExecutable.Data = response;
            return jsonExecutable;
        }

        private static JsonValueProvider CreateJsonValueProvider(Dictionary<string, object> response)
        {
            if (response == null) response = new Dictionary<string, object>();
            return new JsonValueProvider(response);
        }

        delegate IExecutable CreateExecutable(Dictionary<string, object> response);
    }
}
