/*
 * Base for picker options. Every member does nothing and TapSignal returns null, so
 * ExpandingPickerView.AddOption needs a subclass that returns a signal.
 */
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.UI
{
	public class ExpandingPickerOptionView : View
	{
		public virtual void SetImage(Sprite sprite)
		{
		}
		
		public virtual void SetEnabled(bool isEnabled)
		{
		}

		public virtual void SetNew(bool isNew)
		{
		}

		public virtual Signal TapSignal
		{
			get
			{
				return null;
			}
		}
	}
}
