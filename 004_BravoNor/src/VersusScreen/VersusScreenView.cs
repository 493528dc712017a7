/*
 * Versus-screen view whose inspector-assigned slots hold each faction's hero, profile icon, hero
 * name and player name. Callers pass a faction and the content. Plants selects the plant-side
 * fields, and any other faction value selects the zombie side. Attached objects are reparented
 * under the chosen attach point. They are then moved onto this view's layer and given
 * HeroSortingLayer as their sprite sorting layer.
 */
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.VersusScreen
{
	public class VersusScreenView : View
	{
		public AnimatedScreenTransitionView AnimatedScreenTransitionView;
		public GameObject ZombieHeroAttachPoint;
		public GameObject PlantHeroAttachPoint;	
		public Text PlantHeroName;
		public Text ZombieHeroName;
		public Text PlantPlayerName;
		public Text ZombiePlayerName;
		public GameObject PlantProfileAttachPoint;
		public GameObject ZombieProfileAttachPoint;
		public int TeamNameWrapLength;
		public int HeroSortingLayer = 10;

		public void SetAttachedHeroPrefab(FactionType forFaction, GameObject attachment)
		{
			GameObject attachPoint = forFaction == FactionType.Plants ? PlantHeroAttachPoint : ZombieHeroAttachPoint;
			ReAttach(attachPoint, attachment);
		}

		public void SetAttachedProfileIcon(FactionType forFaction, GameObject attachment)
		{
			GameObject attachPoint = forFaction == FactionType.Plants ? PlantProfileAttachPoint : ZombieProfileAttachPoint;
			ReAttach(attachPoint, attachment);
		}

		private void ReAttach(GameObject attachPoint, GameObject attachment)
		{
			// Passing false keeps the attachment's local transform, so it sits relative to the
			// attach point rather than holding its old world position.
			attachment.transform.SetParent(attachPoint.transform, false);
			// Layer and sorting are applied to the whole child hierarchy so every part of the
			// attachment draws with this screen.
			UIUtilities.SetLayerRecursively(attachment, gameObject.layer);
			UIUtilities.SetSpriteSortingLayerRecursively(attachment, HeroSortingLayer);
		}
		
		public void SetHeroName(FactionType forFaction, string heroName)
		{
			// Newlines become spaces so a multi-line hero name shows on one line. Example: "A\nB"
			// becomes "A B".
			heroName = heroName.Replace("\n"," ");
			if (forFaction == FactionType.Plants)
			{
				PlantHeroName.text = heroName;
			}
			else
			{
				ZombieHeroName.text = heroName;
			}
		}

		public void SetPlayerName(FactionType forFaction, string playerName)
		{
			if (forFaction == FactionType.Plants)
			{
				PlantPlayerName.text = playerName;
			}
			else
			{
				ZombiePlayerName.text = playerName;
			}
		}
	}
}
