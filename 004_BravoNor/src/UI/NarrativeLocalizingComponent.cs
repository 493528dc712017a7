/*
 * Writes each non-empty TextMeshPro text under this object to the writer, keyed by object name and
 * mesh index, and points a LocalizedTextSetter on each mesh at that key.
 */
using BravoNor.Common;
using BravoNor.Utilities;
using TMPro;
using UnityEngine;

namespace BravoNor.UI
{
	public class NarrativeLocalizingComponent : MonoBehaviour, LocalizedStringGenerator
	{
		public void GenerateStrings(LocalizedStringWriter writer)
		{
			TextMeshPro[] textMeshes = GetComponentsInChildren<TextMeshPro>();
			for (int i = 0; i < textMeshes.Length; ++i)
			{
				TextMeshPro tmp = textMeshes[i];
				LocalizedTextSetter localizedText = tmp.GetComponent<LocalizedTextSetter>();
				if (localizedText == null)
				{
					localizedText = tmp.gameObject.AddComponent<LocalizedTextSetter>();
				}
				// Empty meshes still get a setter but no key, so keys can skip indexes.
				if (string.IsNullOrEmpty(tmp.text))
				{
					continue;
				}

				string key = gameObject.name + "_" + i;
				localizedText.Key = key;
				writer.AddString(key, tmp.text);
			}
		}
	}
}
