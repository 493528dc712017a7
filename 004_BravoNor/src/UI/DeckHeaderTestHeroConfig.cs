/*
 * A serializable pairing of a hero id with that hero's superpower card face sprite.
 */
using System;
using UnityEngine;

namespace BravoNor.UI
{
	[Serializable]
	public struct DeckHeaderTestHeroConfig 
	{
		public string HeroId;
		public Sprite SuperpowerCardFace;
	}
}
