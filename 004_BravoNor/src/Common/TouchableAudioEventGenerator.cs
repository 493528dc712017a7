using BravoNor.Game;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.Common
{
    /// <summary>
    /// Turns pointer down, up and click events on a UI object into dispatches of the shared sound
    /// signal, each carrying its configured event name.
    /// </summary>
    public class TouchableAudioEventGenerator : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        public string UpEvent;
        public string DownEvent;
        public string ClickEvent;

        /// <summary>
        /// Must be assigned before any pointer event arrives; AutoGUISoundEventGenerator sets it
        /// when it attaches this component.
        /// </summary>
        public GenericSoundSignal GenericSoundSignal { protected get; set; }

        /// <summary>
        /// For a tap, Unity's EventSystem calls down, then up, then click, so all three events can
        /// play.
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(UpEvent));
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(DownEvent));
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(ClickEvent));
        }
    }
}
