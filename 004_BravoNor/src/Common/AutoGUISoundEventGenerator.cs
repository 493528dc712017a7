/*
 * Wires sound events into UI hierarchies. For a screen, it finds every Button and ScrollRect under
 * the root and reuses or adds an event generator component on each one. It then hands that
 * component the shared sound signal and fills in event names built from the inspector format
 * strings. Scrollers get the touch events and the drag events, because their generator type
 * extends the touchable one.
 */
using BravoNor.Game;
using BravoNor.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.Common
{
    public class AutoGUISoundEventGenerator : MonoBehaviour
    {
        [Inject] public GenericSoundSignal GenericSoundSignal { private get; set; }
        [Inject] public SoundManagerInterface SoundManager { private get; set; }

        [Tooltip("Specifies the format of the event to send to WWise when a touch event begins. {0} will be replaced with the current screen name, and {1} will be replaced with the object name.")]
        public string PointerDownFormatString;
        [Tooltip("Specifies the format of the event to send to WWise when a touch event ends. {0} will be replaced with the current screen name, and {1} will be replaced with the object name.")]
        public string PointerUpFormatString;
        [Tooltip("Specifies the format of the event to send to WWise when a click event occurs. {0} will be replaced with the current screen name, and {1} will be replaced with the object name.")]
        public string PointerClickFormatString;
        [Tooltip("Specifies the format of the event to send to WWise when the user begins to drag a scroller. {0} will be replaced with the current screen name, and {1} will be replaced with the scroller name.")]
        public string ScrollerBeginDragFormatString;
        [Tooltip("Specifies the format of the event to send to WWise when the user stops dragging a scroller. {0} will be replaced with the current screen name, and {1} will be replaced with the scroller name.")]
        public string ScrollerEndDragFormatString;

        public void AddHandlersForScreen(ScreenRequest screen)
        {
            AddHandlersForGameObjectsInHeirarchy(screen.RootGameObject, screen.Name);
        }

        public void AddHandlersForGameObjectsInHeirarchy(GameObject rootGameObject, string namePrefix)
        {
            // Passing true includes buttons on inactive objects, so buttons that are hidden when
            // the screen is registered still get sounds.
            var buttons = rootGameObject.GetComponentsInChildren<Button>(true);
            AddHandlersForButtons(buttons, namePrefix);

            // With no argument only active ScrollRects are found, unlike the buttons above.
            var scrollers = rootGameObject.GetComponentsInChildren<ScrollRect>();
            AddHandlersForScrollers(scrollers, namePrefix);
        }

        public void AddHandlersForButtons(Button[] buttons, string screenName)
        {
            foreach (var button in buttons)
            {
                TouchableAudioEventGenerator generator = button.gameObject.GetOrAddComponent<TouchableAudioEventGenerator>();
                // The signal is assigned directly because the component was just added from code.
                generator.GenericSoundSignal = GenericSoundSignal;
                SetTouchableEvents(generator, screenName, button.name);
            }
        }

        public void AddHandlersForScrollers(ScrollRect[] scrollers, string screenName)
        {
            foreach (var scroller in scrollers)
            {
                ScrollerAudioEventGenerator generator = scroller.gameObject.GetOrAddComponent<ScrollerAudioEventGenerator>();
                generator.SetScroller(scroller);
                generator.GenericSoundSignal = GenericSoundSignal;
                // SoundManager is also set by hand, because Update on the scroller generator uses
                // it every frame.
                generator.SoundManager = SoundManager;
                SetTouchableEvents(generator, screenName, scroller.name);
                SetScrollerEvents(generator, screenName, scroller.name);
            }
        }

        private void SetTouchableEvents(TouchableAudioEventGenerator touchableEventGenerator, string screenName, string objectName)
        {
            touchableEventGenerator.DownEvent = GenerateEventName(PointerDownFormatString, screenName, objectName);
            touchableEventGenerator.UpEvent = GenerateEventName(PointerUpFormatString, screenName, objectName);
            touchableEventGenerator.ClickEvent = GenerateEventName(PointerClickFormatString, screenName, objectName);
        }

        private void SetScrollerEvents(ScrollerAudioEventGenerator scrollerEventGenerator, string screenName, string objectName)
        {
            scrollerEventGenerator.BeginDragEvent = GenerateEventName(ScrollerBeginDragFormatString, screenName, objectName);
            scrollerEventGenerator.EndDragEvent = GenerateEventName(ScrollerEndDragFormatString, screenName, objectName);
        }

        /// <summary>
        /// Fills the format string with the screen and object names, strips Unity's "(Clone)"
        /// suffix, then sanitizes the result. For example, "Play_{0}_{1}" with "Shop" and
        /// "BuyButton(Clone)" gives "Play_Shop_BuyButton" before sanitizing. A null format string
        /// makes string.Format throw.
        /// </summary>
        public static string GenerateEventName(string formatString, string screenName, string objectName)
        {
            string eventName = string.Format(formatString, screenName, objectName);
            eventName = eventName.Replace("(Clone)", string.Empty);
            eventName = BravoNor.Audio.AudioEventNameSanitizer.Sanitize(eventName);
            return eventName;
        }
    }
}
