using BravoNor.Common;
using BravoNor.Engine.Dtos;
using BravoNor.Game;
using BravoNor.Social;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.VersusScreen
{
	/// <summary>
	/// Fills the versus screen when its animation starts: the local player's persona name, both
	/// heroes' poses, and the opponent's name once the name validator has found a persona for it
	/// (an AI opponent has none, so its name stays empty).
	/// </summary>
	public class VersusScreenViewMediator : Mediator
	{
		private const string HERO_POSE_PATH = "Prefabs/Heroes/StaticPose/";

		[Inject]
		public VersusScreenView View { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		[Inject]
		public StartVersusScreenAnimationSignal StartAnimationSignal { private get; set; }

		[Inject]
		public OpponentDisplayNameValidatedSignal OpponentDisplayNameValidatedSignal { private get; set; }

		[Inject]
		public VersusScreenNameValidator NameValidator { private get; set; }

		[Inject]
		public SocialService SocialService { private get; set; }

		[Inject]
		public ResourceInstantiator ResourceInstantiator { private get; set; }

		public override void OnRegister()
		{
			StartAnimationSignal.AddListener(HandleStartAnimation);
			OpponentDisplayNameValidatedSignal.AddListener(HandleOpponentNameValidated);
		}

		public override void OnRemove()
		{
			StartAnimationSignal.RemoveListener(HandleStartAnimation);
			OpponentDisplayNameValidatedSignal.RemoveListener(HandleOpponentNameValidated);
		}

		private void HandleStartAnimation()
		{
			PlayerSelectionData player = GameConfig.PlayerSelectionData;
			PlayerSelectionData opponent = GameConfig.OpponentSelectionData;

			View.SetPlayerName(player.Faction, SocialService.GetPersonaNameSetByUser());
			AttachHeroPose(player);
			AttachHeroPose(opponent);
			NameValidator.ValidateOpponentName(opponent.PlayerId);
		}

		private void HandleOpponentNameValidated()
		{
			PlayerSelectionData opponent = GameConfig.OpponentSelectionData;
			View.SetPlayerName(opponent.Faction, opponent.PlayerId);
		}

		/// <summary>
		/// A hero whose pose prefab does not load is simply not shown.
		/// </summary>
		private void AttachHeroPose(PlayerSelectionData selection)
		{
			GameObject hero = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(HERO_POSE_PATH + selection.HeroAssetId);
			if (hero != null)
			{
				View.SetAttachedHeroPrefab(selection.Faction, hero);
			}
		}
	}
}
