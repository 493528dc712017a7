/*
 * Holds the board's tap gesture and converts its screen position to a world point through the main
 * camera.
 */
using TouchScript.Gestures;
using UnityEngine;

using gesture = TouchScript.Gestures.Gesture;

namespace BravoNor.Game
{
	public class BoardViewComponent : strange.extensions.mediation.impl.View
	{
	    public Gesture TapGesture;

	    public Vector3 GetTapPosition()
	    {
	        return Camera.main.ScreenToWorldPoint(this.TapGesture.ScreenPosition);
	    }
	}
}
