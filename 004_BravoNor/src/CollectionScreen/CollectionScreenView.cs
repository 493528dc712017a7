using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.DeckEditor;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.UI;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.CollectionScreen
{
    /// <summary>
    /// Collection screen view; the faction and deck buttons raise signals that the controller
    /// listens to.
    /// </summary>
    public class CollectionScreenView : CardScreenView
    {
        /// <summary>
        /// NonSerialized keeps Unity from serializing the signals, so they keep the instances
        /// created here.
        /// </summary>
        [NonSerialized]
        public Signal<FactionType> OnFactionSelectButtonTapped = new Signal<FactionType>();

        [NonSerialized]
        public Signal OnDecksButtonTapped = new Signal();

        public List<DeckHeaderHeroConfig> HeroConfigs = new List<DeckHeaderHeroConfig>();
    
        //NOTE: Hook these up to the OnClicked events on the FactionSelection plant/zombie buttons:
        public void HandlePlantFactionTapped()
        {
            OnFactionSelectButtonTapped.Dispatch(FactionType.Plants);
        }

        //NOTE: Hook these up to the OnClicked events on the FactionSelection plant/zombie buttons:
        public void HandleZombieFactionTapped()
        {
            OnFactionSelectButtonTapped.Dispatch(FactionType.Zombies);
        }

        /// <summary>
        /// Hooked to the decks button to raise OnDecksButtonTapped.
        /// </summary>
        public void HandleDecksButtonTapped()
        {
            OnDecksButtonTapped.Dispatch();
        }
    }
}
