/*
 * Draws a horizontal strip, centered on this object, made of a left cap, repeated middle tiles and
 * a right cap, wide enough to cover a requested width. The caps are cloned once in Awake, and the
 * tiles are pooled and added to on demand. Each SetMinWidth call hides the previous layout by
 * disabling renderers, then enables and positions just the pieces it needs.
 */
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Game
{
	public class TiledSpriteView : View
	{
		public GameObject LeftEndCap;
		public GameObject RightEndCap;
		public GameObject Tile;
		public float SizePadding;

		GameObject LeftEndClone;
		GameObject RightEndClone;

		readonly List<GameObject> ViewObjects = new List<GameObject>();
		readonly List<GameObject> TilePool = new List<GameObject>();

		protected override void Awake()
		{
			LeftEndClone = Instantiate(LeftEndCap);
			RightEndClone = Instantiate(RightEndCap);
		}

		public void SetMinWidth(float width)
		{
			ClearView();

			if (width <= 0f)
			{
				return;
			}

			float leftEndWidth = GetSpriteWidth(LeftEndCap);
			float rightEndWidth = GetSpriteWidth(RightEndCap);
			float tileWidth = GetSpriteWidth(Tile);

			// Example: width 10, caps 1 wide each, padding 0.5 and tile width 2 give a padded
			// width of 8.5, so ceil(4.25) = 5 tiles. A width smaller than both caps together still
			// gets enough tiles to cover the padding.
			float paddedWidth = Math.Max(width - (leftEndWidth + rightEndWidth), 0f) + SizePadding;
			int numTiles = (int)Math.Ceiling(paddedWidth / tileWidth);
		
			// Lazily make tiles as necessary
			if (TilePool.Count < numTiles)
			{
				MakeABunchOfTiles(numTiles - TilePool.Count);
			}

			SetupViewObjects(numTiles);
		}

		/// <summary>
		/// Only disables renderers. The objects stay alive so the caps and pooled tiles can be
		/// reused by the next layout.
		/// </summary>
		public void ClearView() {
			foreach (GameObject viewObject in ViewObjects) {
				viewObject.GetComponent<SpriteRenderer>().enabled = false;
			}
		
			ViewObjects.Clear();
		}
	
		private float GetSpriteWidth(GameObject spriteObj)
		{
			Sprite sprite = spriteObj.GetComponent<SpriteRenderer>().sprite;
			// Width in local units: the sprite bounds scaled by the template's own x scale.
			return sprite.bounds.size.x * spriteObj.transform.localScale.x;
		}
	
		private void SetupViewObjects(int numTiles)
		{
			float leftEndWidth = GetSpriteWidth(LeftEndCap);
			float tileWidth = GetSpriteWidth(Tile);
			float rightEndWidth = GetSpriteWidth(RightEndCap);

			Vector3 pos = transform.position;
			// Shifts the start left by half the combined width of the tiles and the left cap. The
			// right cap's width is not part of this offset.
			float t = (tileWidth * numTiles + leftEndWidth) / 2f;
			pos.x -= t;

			// Set up the left end cap
			ActivateViewObject(LeftEndClone, pos + LeftEndCap.transform.localPosition);

			// Set up the middle tiles
			float xOffset = leftEndWidth;
		
			for (int i = 0; i < numTiles; ++i) {
				// The first step moves right by the left cap's width and each later step by one
				// tile width, so each tile starts just after the piece before it.
				pos.x += xOffset;
				xOffset = tileWidth;
				// The template's local position is added as an offset to each computed world
				// position.
				ActivateViewObject(TilePool[i], pos + Tile.transform.localPosition);
			}

			// Set up the right end cap
			xOffset = rightEndWidth;
			pos.x += xOffset;
			ActivateViewObject(RightEndClone, pos + RightEndCap.transform.localPosition);
		}

		private void ActivateViewObject(GameObject viewObject, Vector3 worldPos)
		{
			viewObject.transform.position = worldPos;
			viewObject.GetComponent<SpriteRenderer>().enabled = true;
			ViewObjects.Add(viewObject);
		}

		private void MakeABunchOfTiles(int numTiles)
		{
			for (int i = 0; i < numTiles; ++i)
			{
				TilePool.Add(Instantiate(Tile));
			}
		}
	}
}
