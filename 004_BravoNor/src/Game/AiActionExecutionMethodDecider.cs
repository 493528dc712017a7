/*
 * Picks how each AI action executor runs from its exact runtime type. Scoring, simulating and
 * simulate-and-score executors run on a thread. Every other type, subclasses of those three
 * included, runs as a coroutine.
 */
using System;
using BravoNor.Core.AI.AiActions;
using UnityEngine;

namespace BravoNor.Game
{
	public class AiActionExecutionMethodDecider
	{
		private const ActionExecutionMethod DEFAULT_METHOD = ActionExecutionMethod.Coroutine;

		public ActionExecutionMethod GetExecutionMethodForAction(Type executorType)
		{
			if (executorType == typeof(AiScoreActionsAndStoreBestInContextExecutor))
			{
				return ActionExecutionMethod.Thread;
			}
			if (executorType == typeof(AiSimulateActionExecutor))
			{
				return ActionExecutionMethod.Thread;
			}
			if (executorType == typeof(AiSimulateAndScoreActionExecutor))
			{
				return ActionExecutionMethod.Thread;
			}
			return DEFAULT_METHOD;
		}
	}
}
