/*
 * The hero description overlay. It has an icon, two colour badge and frame pairs, a text label and
 * a dismiss signal.
 */
using BravoNor.CardInspection;
using BravoNor.Core.Data;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine.UI;
using TMPro;

namespace BravoNor.HeroSelect {
	public class HeroDescriptionScreenView : View {

		public Image Icon;
		public CardInspectionColorSpriteView ColorIconLeft;
		public CardInspectionColorColorizeImageView FrameLeft;
		public CardInspectionColorSpriteView ColorIconRight;
		public CardInspectionColorColorizeImageView FrameRight;
		public TextMeshProUGUI Text;

		/// <summary>
		/// HeroDescriptionLoadableScreen sets this field when the prefab is created. The mediator
		/// reads it in OnRegister.
		/// </summary>
		public HeroConfig HeroConfig;

		public Signal DismissSignal = new Signal();

		public void OnDismiss() {
			this.DismissSignal.Dispatch();
		}
	}
}
