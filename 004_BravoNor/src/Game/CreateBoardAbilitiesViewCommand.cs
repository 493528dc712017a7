/*
 * Loads a card view for each entity that has a BoardAbility component, one at a time, and starts
 * each view's idle animation. OnExecute retains the command, finds the entities, stacks their ids
 * and calls LoadNext. LoadNext pops one id and starts its load task. The completion handler sets
 * up that view and calls LoadNext again, and an empty stack releases the command.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;
using UnityEngine;

namespace BravoNor.Game
{
	public class CreateBoardAbilitiesViewCommand : TimedCommand
	{
		/// <summary>
		/// Static, so the query is built once and shared by every instance of the command.
		/// </summary>
		private static readonly EntityQuery BoardAbilitiesQuery = CreateBoardAbilitiesQuery();
		
		private Stack<int> BoardAbilityIds;

		[Inject]
		public EntityFinder Finder { private get; set; }

		[Inject]
		public LoadCardsTaskFactory LoadCardsTaskFactory { private get; set; }

		[Inject]
		public EntityViewMapper ViewMapper { private get; set; }

		protected override void OnExecute() {
			Retain();
			var boardAbilityEntities = Finder.FindEntities(BoardAbilitiesQuery);
			BoardAbilityIds = CreateBoardAbilityIdList(boardAbilityEntities);
			LoadNext();
		}
		
		void CreateViews(List<Entity> boardAbilityEntities)
		{
			BoardAbilityIds = CreateBoardAbilityIdList(boardAbilityEntities);
			LoadNext();
		}
		
		void LoadNext() {
			// This also covers finding no board abilities at all: the command releases on the
			// first call.
			if (BoardAbilityIds.Count == 0)
			{
				Release();
			}
			else
			{
				// The stack pops in reverse order of the found list, so entities [a, b, c] load as
				// c, b, a.
				LoadCard(BoardAbilityIds.Pop());
			}
		}

		void LoadCard(int boardAbilityId) {
			// The id is passed both as the card to load and as the callback state, which comes
			// back as obj in HandleLoadComplete.
			var loadTask = LoadCardsTaskFactory.CreateLoadCardTask(boardAbilityId, HandleLoadComplete,boardAbilityId);
			loadTask.Start();
		}

		void HandleLoadComplete(object obj) {
			SetupBoardAbilityView((int)obj);
			LoadNext();
		}

		void SetupBoardAbilityView(int boardAbilityId) {
			CardView boardAbilityView = ViewMapper.GetViewObject<CardView>(boardAbilityId);
			boardAbilityView.GetAvatar().PlayIdle();
		}

		Stack<int> CreateBoardAbilityIdList(List<Entity> boardAbilityEntities)
		{
			var boardAbilityIds = new Stack<int>();

			for (int i = 0; i < boardAbilityEntities.Count; i++)
			{
				Entity boardAbility = boardAbilityEntities[i];
				boardAbilityIds.Push(boardAbility.Id);
			}

			return boardAbilityIds;
		}

		static EntityQuery CreateBoardAbilitiesQuery()
		{
			return new HasComponentQuery(typeof(BoardAbility));
		}
	}
}
