/*
 * A signal whose Dispatch passes one ServerErrorResponseDto to each listener.
 */
using strange.extensions.signal.impl;
using BravoNor.Engine.Dtos;

namespace BravoNor.PVP
{
	public class SendCopernicusPvpRetrySignal : Signal<ServerErrorResponseDto>
	{
	}
}
