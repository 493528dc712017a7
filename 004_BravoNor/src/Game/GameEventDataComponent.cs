/*
 * Unity component base for game event data. It stores a serialized event id string, which can be
 * set from an int and is combined with a node id to build the event's base localization key.
 * Subclasses build the event config and write their localized strings.
 */
using UnityEngine;
using BravoNor.Core.Data;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public abstract class GameEventDataComponent : MonoBehaviour, GameEventData
    {
        [SerializeField]
        private string EventId;

        public abstract GameEventConfig ToGameEventConfig(string nodeId);
        public abstract void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId);

        protected GameEventDataComponent(){}

        /// <summary>
        /// Returns false for both a null and an empty id, for example before SetEventId has been
        /// called.
        /// </summary>
        public bool HasEventId() {
            return !string.IsNullOrEmpty(EventId);
        }

        public void SetEventId(int eventId) {
            this.EventId = eventId.ToString();
        }

        /// <summary>
        /// Uses the current EventId, so it should be called after an id has been set.
        /// </summary>
        protected string GetLocalizedStringBaseKey(string nodeId) {
            return NodeStringKeys.GetNodeBaseEventKey(nodeId, EventId);
        }
    }
}
