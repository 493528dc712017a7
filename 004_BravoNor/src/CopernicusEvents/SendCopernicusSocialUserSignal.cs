/*
 * Declares the signal for social user events and the event itself, holding an id and two friend
 * counts.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
public class SendCopernicusSocialUserSignal : Signal<CopernicusSocialUserEvent>
{
}

public class CopernicusSocialUserEvent
{
    public string FbId;
    public int FbFriends;
    public int InGameFriends;
}
}
