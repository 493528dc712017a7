using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Deletes the given friend, and the loaded friends menu drops its entries.
    /// </summary>
    public class RemoveFriendSignal : Signal<FriendRecord> {}
}
