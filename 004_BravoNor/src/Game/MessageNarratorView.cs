/*
 * Toggles the two narrator portraits for a message. Plants shows only the plants object, Zombies
 * shows only the zombies object, and any other value, including None, hides both.
 */
using BravoNor.Core.Data;
using UnityEngine;

namespace BravoNor.Game
{
	public class MessageNarratorView
	{
		private readonly GameObject     PlantsNarrator;
		private readonly GameObject     ZombiesNarrator;

		public MessageNarratorView(GameObject plantsNarrator, GameObject zombiesNarrator)
		{
			PlantsNarrator = plantsNarrator;
			ZombiesNarrator = zombiesNarrator;
		}

		public void SetNarratorType (MessageNarrator narrator)
		{
			switch (narrator)
			{
			case MessageNarrator.Plants:
				SetIsActive(PlantsNarrator, true);
				SetIsActive(ZombiesNarrator, false);
				break;
			case MessageNarrator.Zombies:
				SetIsActive(PlantsNarrator, false);
				SetIsActive(ZombiesNarrator, true);
				break;
			default:
				SetIsActive(PlantsNarrator, false);
				SetIsActive(ZombiesNarrator, false);
				break;
			}
		}

		/// <summary>
		/// A missing narrator object is skipped rather than failing, so a prefab may leave either
		/// one unassigned.
		/// </summary>
		private void SetIsActive(GameObject narrator, bool isActive)
		{
			if (null != narrator)
			{
				narrator.SetActive (isActive);
			}
		}
	}
}
