/*
 * Signal carrying FadeStateValues, which FadeLayersViewMediator listens for.
 */
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.UI
{
	public class SetFadeStateSignal : Signal<FadeStateValues>
	{
	}
}
