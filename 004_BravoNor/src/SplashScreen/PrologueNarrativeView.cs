/*
 * Prologue subtype of NarrativeScreenView that adds no members of its own.
 */
using BravoNor.Common;

using UnityEngine;
using strange.extensions.signal.impl;

namespace BravoNor.SplashScreen
{	
	public class PrologueNarrativeView : NarrativeScreenView
	{

	}
}
