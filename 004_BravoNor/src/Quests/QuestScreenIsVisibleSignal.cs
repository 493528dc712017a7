/*
 * Parameterless signal that ShowQuestScreenCommand dispatches when the quest screen becomes
 * visible.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class QuestScreenIsVisibleSignal : Signal
    {
    }
}
