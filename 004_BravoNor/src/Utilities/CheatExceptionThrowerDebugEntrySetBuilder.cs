/*
 * Builds the Cheats menu entries that deliberately raise faults. They throw a
 * NullReferenceException, log an error, throw a DebugCheatFakeException, run the two too-early WWW
 * reads and dispatch IdentityChangedSignal. BuildSet returns a new list on each call, with every
 * path under Cheats/. The injected services are passed into node constructors during the build, so
 * injection must be complete before BuildSet runs.
 */
using System;
using System.Collections.Generic;
using LanroNix;
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Identity;
using UnityEngine;

namespace BravoNor.Utilities
{
    public class CheatExceptionThrowerDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public AsyncScheduler AsyncScheduler { private get; set; }

        [Inject]
        public ILastWwwRequestTracker LastWwwRequestTracker { private get; set; }

        [Inject]
        public IdentityChangedSignal IdentityChangedSignal { private get; set; }

        public virtual List<KeyValuePair<string, DebugEntryNode>> BuildSet()
        {
            List<KeyValuePair<string, DebugEntryNode>> set = new List<KeyValuePair<string, DebugEntryNode>>();

            AddThrowNullReferenceExceptionEntry(set);

            return set;
        }

        /// <summary>
        /// Adds all six entries of the set in the order shown, and the null-reference thrower is
        /// only the first of them.
        /// </summary>
        private void AddThrowNullReferenceExceptionEntry(List<KeyValuePair<string, DebugEntryNode>> currentlyBuiltSet)
        {
            currentlyBuiltSet.Add(new KeyValuePair<string,DebugEntryNode>("Cheats/Throw NullReferenceException", new ThrowNullReferenceExceptionDebugEntryNode()));
            currentlyBuiltSet.Add(new KeyValuePair<string, DebugEntryNode>("Cheats/Log Error", new LogErrorDebugEntryNode(ChannelLogger)));
            currentlyBuiltSet.Add(new KeyValuePair<string,DebugEntryNode>("Cheats/Throw Custom Exception", new ThrowCustomExceptionDebugEntryNode()));

            currentlyBuiltSet.Add(new KeyValuePair<string, DebugEntryNode>("Cheats/Trigger WWW Stream Error Synchronous", new CauseAssetBundleWwwStreamError(LastWwwRequestTracker, ChannelLogger)));
            currentlyBuiltSet.Add(new KeyValuePair<string, DebugEntryNode>("Cheats/Trigger WWW Stream Error with Coroutine", new CauseAssetBundleWwwStreamErrorAsync(AsyncScheduler, LastWwwRequestTracker, ChannelLogger)));
            currentlyBuiltSet.Add(new KeyValuePair<string, DebugEntryNode>("Cheats/Trigger reload of context", new TriggerReloadOfContextNode(IdentityChangedSignal)));

        }
    }
}
