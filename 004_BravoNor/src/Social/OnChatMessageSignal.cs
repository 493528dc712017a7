using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    /// <summary>
    /// Carries the chat log whose unread message count changed; HeroesSocialService dispatches it.
    /// </summary>
    public class OnChatMessageSignal : Signal<IxlaRia.ChatLog>
    {
    }
}
