/*
 * Shows a short-lived notice that fades in, stays, fades out and then destroys its own GameObject,
 * sliding upward the whole time. Start hides it and begins the timed sequence. Restart stops the
 * pending coroutine and begins a new one, which defers the destroy and fades in from whatever
 * alpha was reached.
 */
using System.Collections;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.DeckEditor
{
    public class InvalidDeckComponent : MonoBehaviour
    {
        public CanvasGroup CanvasGroup;

        /// <summary>
        /// With these defaults the notice takes 0.8 + 2.0 + 0.6 = 3.4 seconds from start to
        /// destroy.
        /// </summary>
        [SerializeField] private float FadeInTime = 0.8f;
        [SerializeField] private float FadeOutTime = 0.6f;
        [SerializeField] private float VisibleTime = 2.0f;
        [SerializeField] private float Distance = 40.0f;
        
        private IEnumerator WaitToDestroyEnumerator;
        
        public void Start()
        {
            CanvasGroup.alpha = 0f;

            WaitToDestroyEnumerator = WaitToDestory();
            StartCoroutine(WaitToDestroyEnumerator);
        }

        public void Restart()
        {
            if (WaitToDestroyEnumerator != null)
            {
                StopCoroutine(WaitToDestroyEnumerator);
            }
            
            WaitToDestroyEnumerator = WaitToDestory();
            StartCoroutine(WaitToDestroyEnumerator);
        }

        private IEnumerator WaitToDestory()
        {
            var rectTransform = transform as RectTransform; 
            
            if (rectTransform != null)
            {
                // The slide runs local y from -Distance to +Distance over the full duration; the
                // two-argument Vector3 keeps x and sets z to zero.
                TweenFactory.GetInstance().Value(
                    gameObject, 
                    value =>
                    {
                        rectTransform.localPosition = new Vector3(rectTransform.localPosition.x, value);

                    },
                    -Distance, Distance, FadeInTime + VisibleTime + FadeOutTime);
            }
            
            TweenFactory.GetInstance().Value(
                gameObject, 
                f =>
                {
                    CanvasGroup.alpha = f;

                },
                CanvasGroup.alpha, 1.0f, FadeInTime);

            // The fade-out begins only after the fade-in plus the visible time, 2.8 seconds with
            // the defaults.
            yield return new WaitForSeconds(FadeInTime + VisibleTime);
            
            TweenFactory.GetInstance().Value(
                gameObject, 
                f =>
                {
                    CanvasGroup.alpha = f;

                },
                1.0f, 0.0f, FadeOutTime);
            yield return new WaitForSeconds(FadeOutTime);
            
            Destroy(gameObject);
        }
    }
}
