/*
 * Drives a player's animator from its entity. GetInstance wraps the Animator on the given object,
 * and SetState hands the Plants and Zombies parameters, each paired with the entity component of
 * the same name, to the base class's SetParameterForComponent.
 */
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
    public class PlayerViewStateController : ViewStateController
    {
        /// <summary>
        /// Shared parameter descriptors reused by every instance.
        /// </summary>
        public static readonly AnimationParameter PlantsParameter = new AnimationParameter() { Name = "Plants" };
        public static readonly AnimationParameter ZombiesParameter = new AnimationParameter() { Name = "Zombies" };
        public static PlayerViewStateController GetInstance(GameObject playerView)
        {
            var animator = new AnimatorController(playerView.GetComponent<Animator>());
            return new PlayerViewStateController(animator);
        }

        public PlayerViewStateController(AnimatorController animator) : base(animator)
        {
        }

        public void SetState(Entity player)
        {
            SetParameterForComponent<Plants>(PlantsParameter, player);
            SetParameterForComponent<Zombies>(ZombiesParameter, player);
        }
    }
}
