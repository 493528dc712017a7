using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Identity;

namespace BravoNor.Utilities
{
    /// <summary>
    /// Debug menu entries for the player's identity: the persona in use, a new look-up through the
    /// finder service, and the current auth token written to the log.
    /// </summary>
    public class IdentityDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public AuthTokenProvider AuthTokenProvider { private get; set; }

        [Inject]
        public TryFindIdentitySignal TryFindIdentitySignal { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        /// <summary>
        /// Entries are appended in this order: persona, find identity, auth token. A new set is
        /// built on each call.
        /// </summary>
        public List<KeyValuePair<String, DebugEntryNode>> BuildSet()
        {
            List<KeyValuePair<String, DebugEntryNode>> entrySet = new List<KeyValuePair<String, DebugEntryNode>>();
            AddIdentityEntry(entrySet);
            AddFindIdentityEntry(entrySet);
            AddAuthTokenEntry(entrySet);
            return entrySet;
        }

        private void AddIdentityEntry(ICollection<KeyValuePair<String, DebugEntryNode>> targetSet)
        {
            // The label holds the identity of the moment the menu is built.
            string identity = IdentityProvider.HasIdentity() ? IdentityProvider.GetIdentity() : "(none)";
            NotifierDebugEntryNode entryNode = new NotifierDebugEntryNode();
            // The click logs the identity captured when the menu was built, not a fresh read. It
            // repeats the label even after a later find.
            entryNode.Clicked.AddListener(() => ChannelLogger.LogDebug(LogChannels.ID, "Identity: " + identity));
            PushEntry(targetSet, "Identity/Persona: " + identity, entryNode);
        }

        private void AddFindIdentityEntry(ICollection<KeyValuePair<String, DebugEntryNode>> targetSet)
        {
            NotifierDebugEntryNode entryNode = new NotifierDebugEntryNode();
            // A find does not relabel the persona entry. The set must be built again to show the
            // new identity.
            entryNode.Clicked.AddListener(TryFindIdentitySignal.Dispatch);
            PushEntry(targetSet, "Identity/Find Identity", entryNode);
        }

        private void AddAuthTokenEntry(ICollection<KeyValuePair<String, DebugEntryNode>> targetSet)
        {
            NotifierDebugEntryNode entryNode = new NotifierDebugEntryNode();
            // Unlike the persona entry, the token is read at click time, so the log shows the
            // token current then.
            entryNode.Clicked.AddListener(() => ChannelLogger.LogDebug(LogChannels.ID, "Auth token: " + AuthTokenProvider.GetCurrentAuthToken()));
            PushEntry(targetSet, "Identity/Log Auth Token", entryNode);
        }

        /// <summary>
        /// Duplicate paths are not checked. Each call adds another pair.
        /// </summary>
        private static void PushEntry(ICollection<KeyValuePair<String, DebugEntryNode>> targetSet, String path, DebugEntryNode newNode)
        {
            targetSet.Add(new KeyValuePair<String, DebugEntryNode>(path, newNode));
        }
    }
}
