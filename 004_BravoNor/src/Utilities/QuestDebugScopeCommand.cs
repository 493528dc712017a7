/*
 * Builds the quest debug menu entries and publishes them. The command retains itself and listens
 * for the builder's QuestFileLoadedSignal before calling BuildSet. When that signal fires,
 * FireAddSignal removes its listener, dispatches the collected entries through
 * AddDebugEntriesSignal, and releases the command.
 */
using System;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Quests;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using System.Collections.Generic;

namespace BravoNor.Utilities {

    public class QuestDebugScopeCommand : HeroesCommand {

        [Inject]
        public AddDebugEntriesSignal AddSignal {private get; set;}

        [Inject]
        public ChannelLogger ChannelLogger {private get; set;}

        [Inject]
        public QuestDebugEntrySetBuilder RelevantSetBuilder {private get; set;}

        protected List<KeyValuePair<string, DebugEntryNode>> Entries;
        
        public override void Execute () {
      
            Retain();
            Entries = new List<KeyValuePair<string, DebugEntryNode>>();
            // The listener is attached before BuildSet, so a signal raised while BuildSet is still
            // running is also caught.
            RelevantSetBuilder.QuestFileLoadedSignal.AddListener(FireAddSignal);

            try{
                RelevantSetBuilder.BuildSet(Entries);
            }catch(Exception e){
                ChannelLogger.LogWarning("COMMANDS", string.Format("Exception while building quest debug menu entries: {0}", e));
            }
        }

        private void FireAddSignal(){
            RelevantSetBuilder.QuestFileLoadedSignal.RemoveListener(FireAddSignal);
            AddSignal.Dispatch(Entries);
            Release();
        }
    }
}
