using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Cheats
{
    /// <summary>
    /// Debug list of a progression's nodes: one button per node, made from NodeButtonPrefab under
    /// NodeButtonContainer. A press dispatches the index the button was added with.
    /// </summary>
    public class DebugProgressionMapView : View
    {
        public GameObject NodeButtonPrefab;

        public Transform NodeButtonContainer;

        public Signal<int> ButtonPressedSignal = new Signal<int>();

        public void AddNodeButton(string label, int index, string nodeKeyName)
        {
            GameObject buttonObject = Instantiate(NodeButtonPrefab);
            buttonObject.name = nodeKeyName;
            buttonObject.transform.SetParent(NodeButtonContainer, false);

            Text text = buttonObject.GetComponentInChildren<Text>();
            if (text != null)
            {
                text.text = label;
            }

            buttonObject.GetComponent<Button>().onClick.AddListener(() => ButtonPressedSignal.Dispatch(index));
        }
    }
}
