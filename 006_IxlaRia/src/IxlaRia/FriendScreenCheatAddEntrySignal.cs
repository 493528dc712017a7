/*
 * Int-payload signal whose value selects the cheat that FriendScreenAddCheatEntriesCommand runs.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class FriendScreenCheatAddEntrySignal : strange.extensions.signal.impl.Signal<int> {}
}
