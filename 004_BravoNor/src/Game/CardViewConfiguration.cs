using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.injector.api;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BravoNor.Game
{
    /// <summary>
    /// Defines all the components that make up a card's visuals.
    /// </summary>
    public class CardViewConfiguration
    {
        /// <summary>
        /// If true, instantiate the card's avatar.
        /// </summary>
        public bool Avatar;

        /// <summary>
        /// If true, instantiate the card's frame.
        /// </summary>
        public bool Frame;

        /// <summary>
        /// If true, instantiate the card's back.
        /// </summary>
        public bool CardBack;

        /// <summary>
        /// If true, instantiate the card's in hand sprite.
        /// </summary>
        public bool InHandSprite;

        /// <summary>
        /// If true, instantiate the card's target icon.
        /// </summary>
        public bool TargetIcon;

        /// <summary>
        /// If true, instantiate the card's gravestone.
        /// </summary>
        public bool Gravestone;

        /// <summary>
        /// If true, set up all effects that visualize card passives.
        /// </summary>
        public bool InGameEffects;
    }
}
