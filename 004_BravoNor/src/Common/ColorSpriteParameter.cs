using System;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Color parameter that can be populated via the inspector as the generic
	/// type ColorParameter&lt;Sprite&gt; is not supported by Unity
	/// </summary>
	[Serializable]
	public class ColorSpriteParameter : ColorParameter<Sprite>
	{
	}
}
