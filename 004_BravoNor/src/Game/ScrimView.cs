/*
 * World-space scrim: every frame, including in edit mode, it computes the shape object's rectangle
 * as a fraction of the renderer bounds and writes it to the material's _ShapeRect. It also
 * provides the sprite texture-rect helper used by ScreenSpaceScrimView.
 */
using System;
using UnityEngine;

namespace BravoNor.Game{

	[ExecuteInEditMode]
	public class ScrimView : MonoBehaviour 
	{
		private int ShapeRectId;
		public GameObject ShapeObject;
		public Texture2D ShapeImage;
		public Vector2 LocalScaleFactors = Vector2.one;
	
		private Renderer Renderer ;
	    private SpriteRenderer SpriteRenderer;

		public void Awake()
		{	
			ShapeRectId = Shader.PropertyToID("_ShapeRect");
		
		    SpriteRenderer = GetComponent<SpriteRenderer>();
			Renderer = GetComponent<Renderer>();
			Renderer.sharedMaterial.SetTexture("_Shape", ShapeImage);
		}
	
		private void Update()
		{
			if(ShapeImage == null || ShapeObject == null)
			{
				return;
			}

			var rect = GetShapeRect();
			Renderer.sharedMaterial.SetVector(ShapeRectId, rect);
		}
	
		private Vector4 GetShapeRect()
		{
			var canvasScaleFactor = transform.localScale;
			var scrimMin = Renderer.bounds.min;
			var scrimMax = Renderer.bounds.max;
			var shapePosition = ShapeObject.transform.localPosition;

			var spriteRect = TryGetTextureRect(SpriteRenderer.sprite);
			var spriteWidth = spriteRect.width * canvasScaleFactor.x;
			// Unlike the screen-space view, the width here is not adjusted by the height-to-width
			// ratio.
			var shapeWidth = ShapeImage.width * ShapeObject.transform.localScale.x / spriteWidth * LocalScaleFactors.x;

			var spriteHeight = spriteRect.height * canvasScaleFactor.y;
			var shapeHeight = ShapeImage.height * ShapeObject.transform.localScale.y / spriteHeight * LocalScaleFactors.y;

			// This equals (pos × scale − min) / (max − min); bounds −5 to 5 with x 2 at scale 1
			// give (−5 − 2) / (−10) = 0.7.
			var shapeCenterXinCameraUnit = (scrimMin.x - shapePosition.x * canvasScaleFactor.x) / (scrimMin.x - scrimMax.x);
			var shapeCenterYinCameraUnit = (scrimMin.y - shapePosition.y * canvasScaleFactor.y) / (scrimMin.y - scrimMax.y);

			return new Vector4
			{
				x = shapeCenterXinCameraUnit - shapeWidth * 0.5f,
				y = shapeCenterYinCameraUnit - shapeHeight * 0.5f,
				z = shapeWidth,
				w = shapeHeight
			};
		}
		
		/// <summary>
		/// Any exception from reading the texture rect, including one from a null sprite, yields a
		/// zero-size rect.
		/// </summary>
		public static Rect TryGetTextureRect(Sprite sprite)
		{
			Rect rect;
			try
			{
				rect = sprite.textureRect;
			}
			catch (Exception)
			{
				rect = new Rect();
			}

			return rect;
		}
	}
}
