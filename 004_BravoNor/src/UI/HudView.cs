/*
 * Holds the top HUD's chat icon, counters, quest and settings buttons, and records when the
 * application starts quitting so configuring can be skipped.
 */
using BravoNor.Common;
using BravoNor.Quests;
using BravoNor.SettingsScreen;
using BravoNor.Social;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.UI
{
	public class HudView : View
	{
		public ChatHudIconView ChatIconView;
		public GemCounterView GemCounterView;
		public SilverCounterView SilverCounterView;
		public QuestButtonView QuestButtonView;
		public ShowSettingsButtonView SettingsButton;

		public bool IsQuitting { get; set; }

		void OnApplicationQuit()
		{
			IsQuitting = true;
		}
	}
}
