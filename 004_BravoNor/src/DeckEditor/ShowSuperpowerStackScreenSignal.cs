using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor
{
  /// <summary>
  /// Asks for the superpower stack screen of the deck's hero (its superpower cards, primary first).
  /// </summary>
  public class ShowSuperpowerStackScreenSignal : Signal<SuperpowerStackViewData>
  {
  }
}
