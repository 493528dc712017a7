/*
 * Pairs the name entry view with the three sound-name strings that HeroesNameEntryMediator plays
 * for invalid, duplicate and not-connected results.
 */
using IxlaRia;
using BravoNor.Game;
using BravoNor.PVP;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Social
{
    public class HeroesNameEntryView : View
    {
        public NameEntryView NameEntryView;
        public string InvalidNameEnteredSoundSignal;
        public string DuplicateNameEnteredSoundSignal;
        public string NotConnectedSoundSignal;
    }
}
