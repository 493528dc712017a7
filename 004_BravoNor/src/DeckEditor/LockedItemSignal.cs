/*
 * Carries the selector content view's Transform when a locked deck is tapped.
 */
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.DeckEditor
{
  public class LockedItemSignal : Signal<Transform>
  {
  }
}
