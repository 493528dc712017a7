/*
 * Decides which top HUD elements are shown and whether they take input. The mediator keeps a
 * current config set through ApplyTopHudConfigSignal and an optional override set and cleared
 * through its own signals; the override, while present, wins. Each apply toggles counters and
 * buttons, gates the chat icon on runtime checks, and passes the initial settings tab on.
 */
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Inventory;
using BravoNor.Progression;
using BravoNor.Social;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.UI
{
	public class TopHudConfig
	{
		public bool ShowChatIcon;
		public bool ShowQuestsMarker;
		public bool ShowGemCount;
		public bool ShowSilverCount;
		public bool ShowSettingsButton;
		public SettingsScreen.SettingsTab InitialSettingsTab;
		public bool DisallowInteraction;

		/// <summary>
		/// Shared instance showing nothing; InitialSettingsTab is left at the enum default.
		/// CloneHudConfig gives a separate copy to change.
		/// </summary>
		public static TopHudConfig HiddenConfig = new TopHudConfig
		{
			ShowChatIcon = false,
			ShowGemCount = false,
			ShowSilverCount = false,
			ShowQuestsMarker = false,
			ShowSettingsButton = false,
			DisallowInteraction = false
		};

		public static TopHudConfig VisibleConfig = new TopHudConfig
		{
			ShowChatIcon = true,
			ShowGemCount = true,
			ShowSilverCount = true,
			ShowQuestsMarker = true,
			ShowSettingsButton = true,
			DisallowInteraction = false
		};

		public static TopHudConfig CloneHudConfig(TopHudConfig config)
		{
			// Copies every field into a new instance; a null config throws a
			// NullReferenceException.
			return new TopHudConfig
			{
				ShowChatIcon = config.ShowChatIcon,
				ShowGemCount = config.ShowGemCount,
				ShowSilverCount = config.ShowSilverCount,
				ShowQuestsMarker = config.ShowQuestsMarker,
				ShowSettingsButton = config.ShowSettingsButton,
				DisallowInteraction = config.DisallowInteraction,
				InitialSettingsTab = config.InitialSettingsTab
			};
		}

		public override string ToString()
		{
			return string.Format ("TopHudConfig[ DisallowInteraction: {0}, InitialSettingsTab: {1}, ShowChatIcon: {2}, ShowGemCount: {3}, ShowQuestsMarker: {4}, ShowSettingsButton: {5}, ShowSilverCount: {6} ]", 
			                      DisallowInteraction, InitialSettingsTab, ShowChatIcon, ShowGemCount, ShowQuestsMarker, ShowSettingsButton, ShowSilverCount);
		}
	}

	class HudViewMediator : Mediator
	{
		/// <summary>
		/// Applied on registration, so the HUD starts with everything hidden until a config
		/// arrives.
		/// </summary>
		private static readonly TopHudConfig DefaultConfig = TopHudConfig.HiddenConfig;

		private TopHudConfig CurrentConfig;
		private TopHudConfig OverrideConfig;

		[Inject]
		public HudView View { private get; set; }

		[Inject]
		public ApplyTopHudConfigSignal ApplyTopHudConfigSignal { private get; set; }

		[Inject]
		public AutoGUISoundEventGenerator AutoGUISoundEventGenerator { private get; set; }
		
		[Inject]
		public SilverCardsInfoProvider SilverCardsInfoProvider { private get; set; }
		
		[Inject]
		public SocialService SocialService { private get; set; }
		
		[Inject]
		public OverrideTopHudConfigSignal OverrideTopHudConfigSignal { private get; set; }
		
		[Inject]
		public RemoveOverrideTopHudConfigSignal RemoveOverrideTopHudConfigSignal { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		[Inject] 
		public ProgressionUtility ProgressionUtility { private get; set; }

		[Inject] 
		public DisableChatIconSignal DisableChatIconSignal { private get; set; }

		public override void OnRegister()
		{
			ApplyTopHudConfigSignal.AddListener(ApplyCurrentConfig);
			OverrideTopHudConfigSignal.AddListener(SetOverrideConfig);
			RemoveOverrideTopHudConfigSignal.AddListener(RemoveOverrideConfig);

			ApplyCurrentConfig(DefaultConfig);

			// The true flag includes inactive buttons, which matters because the apply just above
			// may have deactivated several.
			var allButtons = gameObject.GetComponentsInChildren<UnityEngine.UI.Button>(true);
			AutoGUISoundEventGenerator.AddHandlersForButtons(allButtons, gameObject.name);
		}

		public override void OnRemove()
		{
			ApplyTopHudConfigSignal.RemoveListener(ApplyCurrentConfig);
			OverrideTopHudConfigSignal.RemoveListener(SetOverrideConfig);
			RemoveOverrideTopHudConfigSignal.RemoveListener(RemoveOverrideConfig);
		}

		void ApplyCurrentConfig(TopHudConfig config)
		{
			// Stored even while an override is active, so RemoveOverrideConfig restores the latest
			// config rather than an older one.
			CurrentConfig = config;

			if (OverrideConfig == null)
			{
				ApplyConfig (CurrentConfig);
			}
		}
		
		void ApplyConfig(TopHudConfig config)
		{
			// Once the view has recorded OnApplicationQuit, nothing is changed; the attempt is
			// only logged as an error.
			if(View.IsQuitting)
			{
				Logger.LogError("RESOURCE_LOADING", "Applying config during app quitting");
				return;
			}

			// E.g. ShowSilverCount true with 0 silver cards remaining keeps the counter hidden.
			bool showSilverCount = config.ShowSilverCount && SilverCardsInfoProvider.GetSilverCardsRemainingCount() > 0;

			DetermineChatIconStatus(config);

			View.GemCounterView.gameObject.SetActive(config.ShowGemCount);
			View.SilverCounterView.gameObject.SetActive(showSilverCount);
			View.QuestButtonView.gameObject.SetActive(config.ShowQuestsMarker);
			View.SettingsButton.gameObject.SetActive(config.ShowSettingsButton);

			View.GemCounterView.SetInteractionDisabled(config.DisallowInteraction);
			View.QuestButtonView.SetInteractionDisabled(config.DisallowInteraction);
			View.SettingsButton.SetInteractionDisabled(config.DisallowInteraction);
			// Chat stays non-interactive under the social kill switch even when the config allows
			// interaction.
			View.ChatIconView.SetInteractionDisabled(config.DisallowInteraction || SocialService.IsKillSwitched());
			View.SettingsButton.SetInitialTab(config.InitialSettingsTab);
		}

		void SetOverrideConfig(TopHudConfig config)
		{
			OverrideConfig = config;
			ApplyConfig (OverrideConfig);
		}

		void RemoveOverrideConfig()
		{
			OverrideConfig = null;
			// Falls back to the last current config, which OnRegister seeds with the hidden
			// default.
			ApplyConfig (CurrentConfig);
		}

		private void DetermineChatIconStatus(TopHudConfig config)
		{
			bool isEnabled = ShouldChatIconBeEnabled(config);
			View.ChatIconView.gameObject.SetActive(isEnabled);

			if (!isEnabled)
			{
				// Dispatched on every apply that hides the chat icon, not only on a change from
				// shown to hidden.
				DisableChatIconSignal.Dispatch();
			}
		}

		private bool ShouldChatIconBeEnabled(TopHudConfig config)
		{
			// All three must hold: config flag on, social kill switch off, and the plant FTUE
			// completed.
			return config.ShowChatIcon && !SocialService.IsKillSwitched() && ProgressionUtility.HasCompletedPlantFtue();
		}
	}
}
