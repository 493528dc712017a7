/*
 * Debugging component that measures, every LateUpdate, how large each UGUI Image and
 * SpriteRenderer appears on screen. Sizes are scaled to a reference resolution and compared by
 * area with the source texture or sprite rect. Anything whose source has more pixels than it
 * covers on screen is recorded as an offender. It is tinted toward ErrorColor in proportion to
 * that surplus and can be reset to native size. The offender list is rebuilt and sorted, largest
 * surplus first, every frame and can be written once to a numbered report file. Each object is
 * projected through whichever of the two cameras renders its layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class     WatchfulEye : MonoBehaviour
{
	/// <summary>
	/// One measurement. Expected is the source size in texture pixels, Actual the on-screen size in
	/// reference-resolution pixels, and OverkillPixels the area by which Expected exceeds Actual.
	/// </summary>
	[Serializable]
	public class    SizeDetails
	{
		public float  OverkillPixels;
		public Vector2  Expected;
		public Vector2   Actual;
	}

	[Serializable]
	public class    Offender : IComparable<Offender>
	{
		public SizeDetails      SizeDetails;
		/// <summary>
		/// Holds the offender's Transform, which is the RectTransform for Images.
		/// </summary>
		public Transform         GameObject;
		public Texture       TextureAsset;

		/// <summary>
		/// Compares other against this, so List.Sort puts the largest OverkillPixels first.
		/// </summary>
		public int CompareTo(   Offender other  )
		{
			return other.SizeDetails.OverkillPixels .
				CompareTo(   SizeDetails.OverkillPixels     );
		}
	}

	#region IMPLEMENTATION

	[Tooltip("The Main Scene camera. This is needed for calculating the screen size of images. It should be under Application Root -> Main Camera.")]
	public Camera MainCamera;
	[Tooltip("The Hero Narrative Camera. This is needed for calculating the screen size of images. It should be under Application Root -> Hero Narrative Camera.")]
	public Camera HeroNarrativeCamera;
	[Tooltip("By specifying a GameObject here, it will limit the search scope to just that object and its children.")]
	public GameObject SpecificProbe;
	[Tooltip("Logs all offenders to Assets/Watchful_Eye_Report_#.")]
	public bool PrintCurrentListToFile;
  [Tooltip("Mis-sized images will be set to their native size. May conflict with error tinting and Offenders list. Only works for UGUI Images, not SpriteRenderers.")]
  public bool ForceNativeSize;
  [Tooltip("Frames each discovered SpriteRenderer in green debug gizmos, each UGUI Image in blue.")]
  public bool ShowDebugFrames;

  [Tooltip("The resolution all images should be authored to fit. Defaults to iPad Retina vertical, 1536x2058.")]
  public Vector2 ReferenceResolution = new Vector2(1536, 2048);
	[Tooltip("Images that are too large will be tinted toward this color depending on the severity of the mis-sizing. The less egregious offenders will be closer to their normal color.")]
	public Color ErrorColor = Color.magenta;
	[Tooltip("Sets the maximum limit (in pixels) on error tinting. Any images that deviate more than this number of pixels will be tinted the maximum amount. Images that deviate less than this will receiver a shade of the error tint.")]
	[Range(1, 1000000)]
	public float WorstDeviationThreshold = 20000;
	[Tooltip("List of all offending textures in the current scene. PROTIP: Alt+click/Command+click to expand this list and all nested items.")]
	public List<Offender> Offenders = new List<Offender>();

	void Awake()
	{
		// With a camera missing, the object is deactivated so LateUpdate does not run. The aspect
		// check below still runs once in this call.
		if (MainCamera == null || HeroNarrativeCamera == null)
		{
			Debug.LogError("MainCamera or HeroNarrativeCamera is null. You gotta fix it.");
			gameObject.SetActive(false);
		}

		// Example: a 1080x1920 screen has aspect 0.5625 against 0.75 for the 1536x2048 reference,
		// so the error is logged.
		float screenAspect = Screen.width / (float)Screen.height;
		float refAspect = ReferenceResolution.x / ReferenceResolution.y;

		if (Mathf.Abs(screenAspect - refAspect) > .01f)
			Debug.LogError(
				"Reference resolution's aspect ratio does not match the screen's. This may cause inconsistencies in measurements.");
	}

	void    LateUpdate(    )
	{
		// Cleared every frame so the list reflects only this scan.
		Offenders.Clear();
		// This is the full offset from white that ComputeErrorColor scales. For magenta (1,0,1,1)
		// it is (-0.5,-1,-0.5,-0.5), so the maximum tint is (0.5,0,0.5) with the original alpha.
		Color towardErrorColor = ErrorColor * 0.5f - Color.white;

		// SpecificProbe limits the scan to its own hierarchy. Otherwise every active Image found
		// by FindObjectsOfType is checked.
		Image[] images = SpecificProbe != null ?
			SpecificProbe.GetComponentsInChildren<Image>() :
			FindObjectsOfType<Image>();

		foreach (Image image in images)
		{
			RectTransform xform = image.rectTransform;

			Vector3[] corners = new Vector3[4]; //lower left, upper left, upper right, lower right
			xform.GetWorldCorners(corners);

			if(ShowDebugFrames)
				DrawBox(corners[0], corners[2], Color.blue);

			Vector2[] cornersInScreenPixels = new Vector2[4];

			// The camera that renders the image's layer must do the projection, or screen sizes
			// come out wrong for the narrative camera.
			Camera camToUse = GetCameraToUse(
				image.gameObject.layer);

			for (int i = 0; i < 4; i++)
			{
				cornersInScreenPixels[i] = RectTransformUtility.WorldToScreenPoint(camToUse, corners[i]);
			}

			float expectedWidth = image.mainTexture.width;
			float expectedHeight = image.mainTexture.height;

			// Corner 3 minus corner 0 gives the screen width, and corner 1 minus corner 0 the
			// height. Dividing by screen size and multiplying by the reference converts to
			// reference pixels. Example: 384 px on a 768-wide screen with reference 1536 gives
			// 768.
			float actualWidth = Mathf.Abs(cornersInScreenPixels[3].x - cornersInScreenPixels[0].x) /
				Screen.width * ReferenceResolution.x;
			float actualHeight = Mathf.Abs(cornersInScreenPixels[1].y - cornersInScreenPixels[0].y) /
				Screen.height * ReferenceResolution.y;

			float deviation = ComputeDeviation(expectedWidth, expectedHeight, 
				actualWidth, actualHeight);

			// Only a surplus counts. An image shown at or above its texture area has deviation 0,
			// keeps its color and is not listed.
			if (deviation > 0)
			{
				AddOffender(  ((Graphic)image).rectTransform,  image.mainTexture,
					deviation,  actualWidth, actualHeight, expectedWidth, expectedHeight);

				((Graphic)image).color = ComputeErrorColor(deviation,
					towardErrorColor, ((Graphic)image).color.a);
        if (ForceNativeSize)
          image.SetNativeSize();
       }
    }

		SpriteRenderer[] sprites = SpecificProbe != null ?
			SpecificProbe.GetComponentsInChildren<SpriteRenderer>() :
			FindObjectsOfType<SpriteRenderer>();

		foreach (SpriteRenderer sprite in sprites)
		{
			// Renderers without a sprite have no bounds or rect to measure.
			if (sprite.sprite == null) continue;

			// Sprite bounds are in local space, so the two opposite corners are moved to world
			// space before projection. Width and height are then their screen-space differences.
			Vector3 minWorld = sprite.transform.TransformPoint(
				  sprite.sprite.bounds.min);
			Vector3 maxWorld = sprite.transform.TransformPoint(
				sprite.sprite.bounds.max);

			if(ShowDebugFrames)
				DrawBox(minWorld, maxWorld, Color.green);

			Camera mainCamera = GetCameraToUse(
				sprite.gameObject.layer);

			Vector2 minScreen = RectTransformUtility.WorldToScreenPoint(
				mainCamera, minWorld);
			Vector2 maxScreen = RectTransformUtility.WorldToScreenPoint(
				mainCamera, maxWorld);

			// The sprite rect is the sprite's region within its texture, in texture pixels, so
			// atlas neighbours are not counted.
			float expectedWidth = sprite.sprite.rect.width;
			float expectedHeight = sprite.sprite.rect.height;

			float actualWidth = Mathf.Abs(maxScreen.x - minScreen.x) / 
				Screen.width * ReferenceResolution.x;
			float actualHeight = Mathf.Abs(maxScreen.y - minScreen.y) /
				Screen.height * ReferenceResolution.y;
			
			float deviation = ComputeDeviation(expectedWidth, expectedHeight,
				actualWidth, actualHeight);

			if (deviation > 0)
			{
				AddOffender(sprite.transform, sprite.sprite.texture, 
					deviation, actualWidth, actualHeight, expectedWidth, expectedHeight);

				sprite.color = ComputeErrorColor(deviation,
					towardErrorColor, sprite.color.a);
			}
		}

		// Uses Offender.CompareTo, so the worst surplus is first in the inspector list and the
		// report.
		Offenders.Sort();

		if (PrintCurrentListToFile)
		{ 
			// The flag is cleared at once so the report is written in a single frame, working like
			// a one-shot inspector button.
			PrintCurrentListToFile = false;

			StringBuilder sb = new StringBuilder();
			foreach (var offender in Offenders)
			{
				var s = offender.SizeDetails;

				sb.AppendFormat(   "Exp: {0}, {1} Act: {2}, {3}, File: {4}\n",
					 s.Expected.x, s.Expected.y, s.Actual.x, s.Actual.y,
					   offender.TextureAsset.name);
			}

			string path;
			int   i = 0;

			//MAKE SURE WE AIN'T OVERWRITING SOMETHIN!
			do
			{
				// The index climbs until an unused name is found. Example: if
				// Assets/Watchful_Eye_Report_0 and _1 exist, the report goes to _2.
				path = string.Format("Assets/Watchful_Eye_Report_{0}", i++);
			}
			while (File.Exists(path));

			File.WriteAllText(  path, sb.ToString()  );
		}
	}

	//Basically the entirety of this function can be summarized as
	//		MainCamera.cullingMask.Contains(thisObjectLayer) ?
	//			MainCamera :
	//			HeroNarrativeCamera;
	private Camera         GetCameraToUse( int objectLayer )
	{
		// Tests the object's layer bit in the main camera's culling mask. Example: layer 5 checks
		// bit value 32.
		if((MainCamera.cullingMask & (1 << objectLayer)) != 0)
			return MainCamera;
		else
			return HeroNarrativeCamera;
	}

	private Color      ComputeErrorColor(  float deviation,
											Color towardErrorColor,
											float originalAlpha     )
	{
		// Example: deviation 5000 with the default threshold of 20000 gives a ratio of 0.25.
		// Anything at or above 20000 is clamped to 1, the full tint.
		float errorRatio = Mathf.Min(   deviation / WorstDeviationThreshold,
			1                               );
		Color output = 
			Color.white + towardErrorColor * errorRatio;
		// The alpha is restored so tinting never changes transparency.
		output.a     = originalAlpha;
		return            output;
	}

	private void      AddOffender(  Transform     xform,
									      Texture texture,
										      float deviation,
										      float actualWidth,
										      float actualHeight,
										      float expectedWidth,
										      float expectedHeight)
	{
		Offenders.Add(   new     Offender(   )   
		{
			GameObject = xform,
			TextureAsset = texture,
			SizeDetails = new SizeDetails(    )
			{
				OverkillPixels = deviation,
				Actual = new Vector2( actualWidth, actualHeight ),
				Expected = new Vector2( expectedWidth, expectedHeight )
			}
		});
	}

	//Surface area of expected - area of actual, min of zero
	private static    float     ComputeDeviation(   float expectedWidth,
														float expectedHeight,
														float actualWidth,
														float actualHeight)
	{
		// Example: a 512x512 texture (262144) shown at 256x256 (65536) gives 196608. Shown at
		// 512x512 or larger, it gives 0.
		float expectedArea = expectedWidth * expectedHeight;
		float actualArea   = actualWidth * actualHeight;

		return Mathf.Max(     expectedArea - actualArea,
			  0               );
	}

	private static void        DrawBox(   Vector3 min,
									    Vector3 max, 
										Color c     )
	{
		// Builds the other two corners from min and max so four lines outline the box. Each takes
		// its z from one of the two ends.
		Vector3 otherA = new Vector3(    min.x,    max.y,    min.z);
		Vector3 otherB = new Vector3(    max.x,    min.y,    max.z);

		Debug.DrawLine(       min,                   otherA,      c     );
		Debug.DrawLine(    otherA,                    max,      c     );
		Debug.DrawLine(       max,                 otherB,      c     );
		Debug.DrawLine(    otherB,                    min,      c     );
	}
	#endregion
}
