/*
 * A command whose only work is to tell the quest provider to turn in its pending quests; all quest
 * state stays in the provider.
 */
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Quests
{
    public class TurnInPendingQuestsCommand : HeroesCommand
    {
        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        public override void Execute()
        {
            QuestProvider.TurnInPendingQuests();
        }
    }
}
