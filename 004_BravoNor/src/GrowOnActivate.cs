/*
 * Each time the object is enabled it snaps to InitialPosition and InitialSize, then tweens back
 * over Time to the local position and scale it had before.
 */
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor
{
	public class GrowOnActivate : MonoBehaviour
	{
	    public Vector3 InitialSize;
	    public Vector3 InitialPosition;
	    public float Time = 1f;
		
		private void OnEnable ()
		{
		    // The targets are captured before the snap, so the pose the object had when enabled
		    // becomes the end of the tween.
		    Vector3 targetPosition = gameObject.transform.localPosition;
		    Vector3 targetSize = gameObject.transform.localScale;
		    gameObject.transform.localPosition = InitialPosition;
		    gameObject.transform.localScale = InitialSize;

            TweenFactory.GetInstance().MoveLocal(gameObject,targetPosition, Time);
            TweenFactory.GetInstance().Scale(gameObject,targetSize, Time);
        }
	}
}
