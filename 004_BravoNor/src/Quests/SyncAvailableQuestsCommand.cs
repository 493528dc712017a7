/*
 * Passes the injected SyncRequest to QuestProvider.LoadAvailableQuestsAndSync from the
 * TimedCommand base's OnExecute hook.
 */
using BravoNor.Application;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;

namespace BravoNor.Quests
{
    public class SyncAvailableQuestsCommand : TimedCommand
    {
        [Inject]
        public SyncRequest SyncRequest { private get; set; }

        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        protected override void OnExecute()
        {
            QuestProvider.LoadAvailableQuestsAndSync(SyncRequest);
        }
    }
}
