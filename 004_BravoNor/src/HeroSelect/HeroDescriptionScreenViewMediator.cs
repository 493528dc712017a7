/*
 * Fills the hero description view from its HeroConfig. It sets the localized description text, two
 * colour badges with their frames, and the hero's small icon, and it pops the screen on dismiss.
 */
using BravoNor.Common;
using BravoNor.Engine.Components;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.HeroSelect {
	public class HeroDescriptionScreenViewMediator : Mediator {

		[Inject]
		public HeroDescriptionScreenView View {
			private get;
			set;
		}

		[Inject]
		public LocalizationMapper LocalizationMapper { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader {
			private get;
			set;
		}

		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		public override void OnRegister()
		{
			this.View.DismissSignal.AddListener(this.OnDismiss);

			SetDescriptionText();

			var colorList = Common.CardColorUtils.GetColors(this.View.HeroConfig.Colors);
			// The first colour goes to the left pair and the second to the right pair. The hero
			// config must yield at least two colours, or the index fails.
			SetLeftColor(colorList[0]);
			SetRightColor(colorList[1]);

			// The hero's Guid is the key for the icon lookup in HeroIconResourceConfig.
			var sprite = HeroResourceLoader.LoadSmallIconSpriteForHero(ResourceLoader, this.View.HeroConfig.Guid);
			this.View.Icon.sprite = sprite;
		}

		private void SetLeftColor(CardColor cardColor) {
			this.View.ColorIconLeft.SetCardColor(cardColor);
			this.View.FrameLeft.SetCardColor(cardColor);
		}

		private void SetRightColor(CardColor cardColor) {
			this.View.ColorIconRight.SetCardColor(cardColor);
			this.View.FrameRight.SetCardColor(cardColor);
		}

		private void SetDescriptionText() {
			var localized = LocalizationMapper.TranslateString(this.View.HeroConfig.DescriptionLocTag);

			this.View.Text.text = localized;
		}
			
		public override void OnRemove()
		{
			this.View.DismissSignal.RemoveListener(this.OnDismiss);
		}

		private void OnDismiss() {
			// Pops whichever screen is on top, not a screen chosen by name.
			this.ScreenLoader.PopScreen();
		}
	}
}
