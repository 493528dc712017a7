/*
 * Declares the Strange signal types of the quest feature. Each one is an empty subclass that only
 * fixes its payload types; for example, RecordQuestProgressSignal carries a quest event config and
 * an int.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class CheckQuestCompletionSignal : Signal<string, bool> { }
    public class CheckAllActiveQuestCompletionSignal : Signal { }
    public class RecordQuestProgressSignal : Signal<QuestEventConfig, int> { }
    public class DoGameOverQuestFlowSignal : Signal { }
    public class QuestPopupAnimationQueueCompleteSignal : Signal { }

    /// <summary>
    /// QuestCompletedSignal and QuestProgressedSignal share the string, bool payload but are
    /// separate types, so each can be injected and listened to on its own.
    /// </summary>
    public class QuestCompletedSignal : Signal<string, bool> { }
    public class QuestProgressedSignal : Signal<string, bool> { }
    public class NewQuestAvailableSignal : Signal<string> { }

    public class TurnInPendingQuestsSignal : Signal { }
    public class SyncActiveQuestsSignal : Signal<SyncRequest> { }
    public class SyncQuestProgressSignal : Signal<SyncRequest> { }

    public class AutoBuildDeckQuestSignal : Signal { } 
    public class SaveTeamQuestSignal : Signal { }
    public class EditPowerQuestSignal : Signal { }

    public class DebugResetQuestsSignal : Signal { }
    public class DebugSetQuestLinearProgressionSignal : Signal<int> { }
    public class CheatCompleteQuestSignal : Signal<string> { }

    public class QuestAvailabilityUpdatedSignal : Signal { }
    public class ShowQuestPopupsSignal : Signal { }
    public class GetQuestsCompleteSignal : Signal { }
}
