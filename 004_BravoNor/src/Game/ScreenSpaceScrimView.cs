/*
 * A screen-space scrim whose material draws a shaped hole. Every frame, including in edit mode, it
 * works out where the shape object sits as a fraction of this RectTransform and writes that
 * rectangle into the material's _ShapeRect vector. If a cutout object is named by automation id,
 * the shape is first moved onto that object. Clicks that land inside the cutout's BoxCollider2D
 * dispatch CutoutObjectClickedSignal when the collider's object has a Button in its children.
 * ClickOnCutoutObject presses that button from code.
 */
using UnityEngine;
using UnityEngine.UI;
using BravoNor.Common;
using UnityEngine.EventSystems;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Game{

	[ExecuteInEditMode]
	public class ScreenSpaceScrimView : View, IPointerDownHandler, IPointerClickHandler
	{
		/// <summary>
		/// Cached shader property id, so Update does not look up "_ShapeRect" by name each frame.
		/// </summary>
		private int ShapeRectId;
		public GameObject ShapeObject;
		public Texture2D ShapeImage;
		/// <summary>
		/// Per-axis multipliers applied to the final shape width and height.
		/// </summary>
		public Vector2 LocalScaleFactors = Vector2.one;
	
		private Renderer Renderer ;
		private Sprite Sprite;
		private RectTransform Transform ;
	
		public Signal CutoutObjectClickedSignal = new Signal();
		private GameObject CutOutObject;
		public string CutOutObjectAutomationId;
	
		protected override void Awake()
		{
			base.Awake();
		
			ShapeRectId = Shader.PropertyToID("_ShapeRect");

			var image = GetComponentInChildren<Image>();
			Sprite = image.sprite;

			Transform = GetComponent<RectTransform>();
		
			Renderer = GetComponent<Renderer>();
			// Writing to sharedMaterial changes the material asset itself, so every renderer using
			// it sees the same shape texture.
			Renderer.sharedMaterial.SetTexture("_Shape", ShapeImage);
			// The cutout may not exist yet at Awake; Update retries the lookup.
			CutOutObject = GetAutomationIdOjbect(CutOutObjectAutomationId);
		}
	
		public void Update()
		{
			if(ShapeImage == null || ShapeObject == null)
			{
				return;
			}
			
			// The retry scans all objects, and it repeats every frame until an object is found, as
			// long as an automation id is set.
			if (CutOutObject == null && !string.IsNullOrEmpty(CutOutObjectAutomationId))
			{
				CutOutObject = GetAutomationIdOjbect(CutOutObjectAutomationId);
			}

			var rect = GetShapeRect();
			Renderer.sharedMaterial.SetVector(ShapeRectId, rect);
		}
	
		private Vector4 GetShapeRect()
		{
			var width = Transform.rect.xMax - Transform.rect.xMin;
			var height = Transform.rect.yMax - Transform.rect.yMin;
			// The shape width is scaled by height over width so that the hole keeps its
			// proportions on a non-square rect; a 1920 by 1080 rect gives 0.5625.
			var hToWRatio = height/width;

			var canvasScaleFactor = transform.localScale;
			if (CutOutObject != null)
			{
				SetPosition(ShapeObject.transform as RectTransform, CutOutObject.transform as RectTransform);
			}
			
			var shapePosition = ShapeObject.transform.localPosition;

			// The texture rect has zero size if the sprite's texture rect cannot be read.
			var spriteRect = ScrimView.TryGetTextureRect(Sprite);
			var spriteWidth = spriteRect.width * canvasScaleFactor.x;
			// Example: image width 256, shape scale 1, ratio 0.5625, sprite width 100 with canvas
			// scale 1 and factor 1 gives 256 × 0.5625 / 100 = 1.44.
			var shapeWidth = (ShapeImage.width * ShapeObject.transform.localScale.x * hToWRatio) / spriteWidth * LocalScaleFactors.x;

			var spriteHeight = spriteRect.height * canvasScaleFactor.y;
			var shapeHeight = (ShapeImage.height * ShapeObject.transform.localScale.y) / spriteHeight * LocalScaleFactors.y;;

			// These centres run from 0 to 1 across the rect; with xMin −960, width 1920 and shape
			// x 0 at scale 1, the result is (0 + 960) / 1920 = 0.5.
			var shapeCenterXinCameraUnit = (shapePosition.x * canvasScaleFactor.x - Transform.rect.xMin) / width;
			var shapeCenterYinCameraUnit = (shapePosition.y * canvasScaleFactor.y - Transform.rect.yMin) / height;

			// The vector holds the lower-left corner in x and y and the size in z and w, all as
			// fractions of the rect.
			return new Vector4
			{
				x = shapeCenterXinCameraUnit - shapeWidth * 0.5f,
				y = shapeCenterYinCameraUnit - shapeHeight * 0.5f,
				z = shapeWidth,
				w = shapeHeight
			};
		}
	
		/// <summary>
		/// Copies world position, then anchors and anchored position, so the shape lands on the
		/// target whatever its anchoring.
		/// </summary>
		private void SetPosition(RectTransform objectToMove, RectTransform targetPosition)
		{
			objectToMove.transform.position = targetPosition.transform.position;
			objectToMove.anchorMax = targetPosition.anchorMax;
			objectToMove.anchorMin = targetPosition.anchorMin;
			objectToMove.anchoredPosition = targetPosition.anchoredPosition;
		}
		public void OnPointerClick(PointerEventData eventData)
		{
			Vector3 worldPosition;
			// Falls back to a fresh lookup if no cutout has been cached yet.
			var cutOutObject = CutOutObject ?? GetAutomationIdOjbect(CutOutObjectAutomationId);
			// Hit testing uses where the pointer went down, projected onto the cutout's plane
			// through the main camera; if that projection fails, the click is ignored.
			if (cutOutObject == null ||
			    RectTransformUtility.ScreenPointToWorldPointInRectangle(
				    cutOutObject.transform as RectTransform, eventData.pressPosition,
				    Camera.main, out worldPosition) == false)
				return;
		
			var collider = cutOutObject.GetComponent<BoxCollider2D>();
			// The signal fires only for a point inside the collider, and only when a Button exists
			// among the collider object's children.
			if (collider != null && collider.OverlapPoint(worldPosition))
			{
				var button = collider.GetComponentInChildren<Button>();
				if(button != null)
				{					
					CutoutObjectClickedSignal.Dispatch();
				}
			}
		}

		/// <summary>
		/// Presses the cutout's first child Button from code, with no position check, which lets
		/// the click be triggered by a signal instead of the pointer.
		/// </summary>
		public void ClickOnCutoutObject()
		{
			var cutOutObject = CutOutObject ?? GetAutomationIdOjbect(CutOutObjectAutomationId);
			if (cutOutObject != null)
			{
				var button = cutOutObject.GetComponentInChildren<Button>();
				if (button != null)
					button.onClick.Invoke();
			}
		}

		public void OnPointerDown(PointerEventData eventData)
		{
		}

		/// <summary>
		/// Linear scan of every GameObject that FindObjectsOfType returns, giving back the first
		/// one whose AutomationFindable id matches, or null if none does.
		/// </summary>
		private GameObject GetAutomationIdOjbect(string autId)
		{
			var objectArray = GameObject.FindObjectsOfType(typeof(GameObject));
			
			foreach (var obj in objectArray)
			{
				var go = (GameObject)obj;
				var autFind = go.GetComponent<AutomationFindable>();
				if (autFind != null && autFind.AutomationId == autId)
				{
					return go;
				}
			}
			return null;
		}
	}
}
