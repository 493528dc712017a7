using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.Common
{
    /// <summary>
    /// Adds drag-start and drag-end sounds to the touch sounds, and sends the scroll velocity to
    /// audio every frame.
    /// </summary>
    public class ScrollerAudioEventGenerator : TouchableAudioEventGenerator, IBeginDragHandler, IEndDragHandler
    {
        public string BeginDragEvent;
        public string EndDragEvent;
        private ScrollRect ScrollRect;

        [Inject] public SoundManagerInterface SoundManager { private get; set; }

        public void SetScroller(ScrollRect scroller)
        {
            ScrollRect = scroller;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            SoundManager.GenericSoundEvent(BeginDragEvent, gameObject);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            SoundManager.GenericSoundEvent(EndDragEvent, gameObject);
        }

        /// <summary>
        /// SetScroller must be called before the first Update. Only the horizontal velocity is
        /// sent: as a signed value and as its absolute speed.
        /// </summary>
        public void Update()
        {
            Vector2 velocity = ScrollRect.velocity;
            SoundManager.GameObjectStatUpdate(AudioRTPCList.OBJECTVELOCITYRTPC, velocity.x, gameObject);
            SoundManager.GameObjectStatUpdate(AudioRTPCList.OBJECTSPEEDRTPC, Mathf.Abs(velocity.x), gameObject);
        }
    }
}
