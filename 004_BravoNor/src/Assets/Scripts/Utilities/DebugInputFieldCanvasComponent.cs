/*
 * Supplies a debug menu entry whose content is a single text input field built from a prefab. Each
 * GetObjects call instantiates a new field with no parent and wires its edits to the caller's
 * delegate and to UpdateStartingText. It then fills the field with the remembered text, so
 * reopening the entry shows what was last typed.
 */
using System.Collections.Generic;
using BravoNor;
using BravoNor.Utilities;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Scripts.Utilities
{
    public class DebugInputFieldCanvasComponent : CanvasComponentDebugEntryNode
    {
        private const string INPUT_FIELD_PATH = "Prefabs/UI/InputField";

        private readonly ResourceInstantiator Instantiator;
        private readonly UnityAction<string> OnChangeDelegate;
        private string StartingString;

        public DebugInputFieldCanvasComponent(ResourceInstantiator instantiator, UnityAction<string> onChangeDelegate, string startingString)
        {
            Instantiator = instantiator;
            OnChangeDelegate = onChangeDelegate;
            StartingString = startingString;
        }

        public override IList<GameObject> GetObjects()
        {
            List<GameObject> objects = new List<GameObject>();

            var prefab = Instantiator.LoadResource<GameObject>(INPUT_FIELD_PATH);
            GameObject inputField = Instantiator.InstantiatePrefabWithoutContextAdd(prefab, null);
            var inputFieldComponent = inputField.GetComponent<InputField>();
            inputFieldComponent.onValueChanged.AddListener(OnChangeDelegate);
            inputFieldComponent.onValueChanged.AddListener(UpdateStartingText);
            inputFieldComponent.text = StartingString;
            objects.Add(inputField);

            return objects;
        }

        /// <summary>
        /// Keeps StartingString in step with every edit; without it a rebuilt field would go back
        /// to the constructor's text.
        /// </summary>
        private void UpdateStartingText(string newString)
        {
            StartingString = newString;
        }
    }
}
