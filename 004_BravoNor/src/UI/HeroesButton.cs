/*
 * A Button whose Tap dispatches a signal, with label and color setters that do nothing when their
 * references are unset.
 */
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	public class HeroesButton : Button
	{
		public Image Image;
		public LocalizedTextSetter Label;

		public readonly Signal TapSignal = new Signal();

		public void Tap()
		{
			TapSignal.Dispatch();
		}

		public void SetLabel(string labelLocalizationKey)
		{
			if (Label != null)
			{
				Label.SetKey(labelLocalizationKey);
			}
		}

		public void SetColor(Color color)
		{
			if (Image != null)
			{
				Image.color = color;
			}
		}
	}
}
