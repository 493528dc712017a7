/*
 * Builds message views from the single text hint prefab under the context root view. The text key
 * is translated, then inline tags are converted, and type, text and tap-to-continue visibility are
 * set. The config overload then applies position, telemetry event and narrator.
 */
using UnityEngine;
using strange.extensions.context.api;
using BravoNor.Core.Data;
using BravoNor.Utilities;
using BravoNor.CopernicusEvents;

namespace BravoNor.Game
{
	public class FTUEMessageViewFactory
	{
		public const string TEXT_HINT_PATH = "Prefabs/FTUE/InGame/TextHint";

		[Inject]
		public ResourceInstantiator ResourceInstantiator { private get; set; }

		[Inject]
		public LocalizationMapper LocalizationMapper { private get; set; }

		[Inject]
		public InlineTextTagConverter InlineTextTagConverter { private get; set; }

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject RootView { private get; set; }

		public FTUEMessageView CreateView (MessageEventConfig config)
		{
			// Order matters. SetType may shift the text for a card callout, and SetNarrator with
			// None afterwards resets the text x to 0, so a narrator-less callout keeps only the y
			// shift.
			FTUEMessageView view = CreateView(config.ViewType, config.TextKey, config.GetDismissConfig());
			view.SetPosition (config.X, config.Y);
			// The config value is cast directly to the enum; nothing here checks that it is a
			// defined member.
			view.TelemetryEvent = (CopernicusFunnelEventsVersionThree)config.TelemetryEvent;
			view.SetNarrator (config.Narrator);
			return view;
		}

		public FTUEMessageView CreateView(MessageViewType type, string textKey, GameEventDismissConfig dismisser)
		{
			string viewPath = GetViewPath();
			FTUEMessageView view = ResourceInstantiator.InstantiatePrefab<FTUEMessageView, FTUEMessageViewComponent>(viewPath, RootView);
			string translatedString = LocalizationMapper.TranslateString (textKey);
			string formattedString = InlineTextTagConverter.Convert(translatedString);
			view.SetType (type);
			view.SetText(formattedString);
			view.SetTapToContinueIsVisible (IsTapToContinue(dismisser));
			return view;
		}

		/// <summary>
		/// Only the Tap dismiss type shows the tap-to-continue object; every other type hides it.
		/// </summary>
		private static bool IsTapToContinue(GameEventDismissConfig dismisser)
		{
			return dismisser.Type == GameEventDismissType.Tap;
		}

		private static string GetViewPath ()
		{
			return TEXT_HINT_PATH;
		}
	}
}
