/*
 * Base command for adding one group of debug menu entries. Execute calls the subclass's
 * BuildEntries, which must fill Entries, and then dispatches that list, even when it is null, on
 * AddDebugEntriesSignal.
 */
using BravoNor.Application;
using System;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
    public abstract class AddDebugMenuScopeCommand : HeroesCommand
    {
        protected List<KeyValuePair<string, DebugEntryNode>> Entries;

        protected abstract void BuildEntries();

        [Inject]
        public AddDebugEntriesSignal AddSignal { private get; set; }

        [Inject]
        public BravoNor.Engine.ChannelLogger ChannelLogger { private get; set; }

        public override void Execute()
        {
            try
            {
                BuildEntries();
                AddSignal.Dispatch (Entries);
            }
            catch (Exception e)
            {
                // An exception from building or dispatching is logged as a warning and swallowed.
                // The failing scope sends no entries, but the command still completes.
                ChannelLogger.LogWarning("COMMANDS", string.Format("Exception while building debug menu entries: {0}", e));
            }
        }

    }
}
