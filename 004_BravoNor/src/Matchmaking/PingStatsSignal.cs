/*
 * Signal carrying PingStats; after a successful ping, AsynchPinger dispatches it with the queued
 * extra stats merged in.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Matchmaking
{
    public class PingStatsSignal : Signal<PingStats>
    {
    }
}
