/*
 * Detects the gesture that opens and closes the debug menu, and hosts the renderer that draws it.
 * Update runs a cooldown and watches the first touch; a wide horizontal swipe dispatches
 * ShowOrHideMenuGestureDetected. ShowMenu hands a tree to a UGUI renderer that is created lazily
 * and reused, and HideMenu disables that renderer and drops it. If cheats are off, Start disables
 * the component, so no gesture is ever reported.
 */
using BravoNor.Application;
using BravoNor.Utilities.DebugMenu;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Utilities
{
    public class DebugMenuComponent : View
    {
        private const float ACTIVATION_COOLDOWN_INTERVAL = 2.0f; // amount of seconds wait to reactivate menu
        public Sprite MenuButtonSprite;

        public Signal ShowOrHideMenuGestureDetected = new Signal();

        private DebugRenderer RenderStrategy;

        private float ActivationCooldown;

        [Inject]
        public DefineReader DefineReader
        {
            private get;
            set;
        }


        #region DebugMenu

        public void ShowMenu(DebugEntryNode rootEntry)
        {
            // The renderer is created on the first show and kept until HideMenu clears it, so the
            // next show after a hide gets a new one.
            RenderStrategy = RenderStrategy ?? new UguiDebugMenuRenderer(MenuButtonSprite);
            RenderStrategy.DrawTree (this, rootEntry);
        }

        public void HideMenu()
        {
            RenderStrategy.Disable();
            RenderStrategy = null;
        }
        #endregion

        #region MonoBehaviour
        protected override void Start()
        {
            // Returning here also skips base.Start, and a disabled component gets no further
            // Update calls.
            if (!DefineReader.IsCheatsEnabled())
            {
                this.enabled = false;
                return;
            }
            base.Start();
        }

        private Touch? FirstTouch;

        private void Update()
        {
            // Unscaled time lets the cooldown run while Time.timeScale is zero. After a dispatch,
            // swipes are ignored for two seconds, and the value never drops below 0.
            ActivationCooldown = Mathf.Max (ActivationCooldown - Time.unscaledDeltaTime, 0f);

            if (TrackSwipe() && ActivationCooldown <= 0f)
            {
                ActivationCooldown = ACTIVATION_COOLDOWN_INTERVAL;
                ShowOrHideMenuGestureDetected.Dispatch();
            }
        }
        #endregion

        private bool TrackSwipe()
        {
            if (Input.touchCount > 0)
            {
                var touch = Input.touches [0];

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        FirstTouch = touch;
                        break;
                    case TouchPhase.Canceled:
                        FirstTouch = null;
                        break;
                    case TouchPhase.Ended:
                        return IsDebugSwipe(touch);
                    default:
                        break;
                }
            }

            return false;
        }

        private bool IsDebugSwipe(Touch endTouch)
        {
            if(!FirstTouch.HasValue)
            {
                return false;
            }

            float deltaX = Mathf.Abs(FirstTouch.Value.position.x - endTouch.position.x);
            float deltaY = Mathf.Abs(FirstTouch.Value.position.y - endTouch.position.y);
            float percentSwipedHorizontally = deltaX / Screen.width;
            float percentSwipedVertically = deltaY / Screen.height;

            // Example: on a 1080x1920 screen, a swipe from (50, 900) to (1000, 1000) gives deltaX
            // 950 / 1080 ≈ 0.88 > 0.8 and deltaY 100 / 1920 ≈ 0.05 < 0.2, so it counts as the
            // gesture.
            return percentSwipedHorizontally > 0.8 && percentSwipedVertically < 0.2;
        }
    }
}
