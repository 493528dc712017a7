/*
 * A serializable pairing of a card color with an icon sprite and a background sprite, which Unity
 * can store in assets.
 */
using BravoNor.Engine.Components;
using System;
using UnityEngine;

namespace BravoNor.UI
{
    [Serializable]
	public struct DeckHeaderColorIconConfig
	{
		public CardColor Color;
		public Sprite Icon;
        public Sprite BackgroundIcon;
    }
}
