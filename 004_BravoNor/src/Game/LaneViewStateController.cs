/*
 * Drives the lane's terrain look through its Animator: GetInstance wraps the lane object's
 * Animator in an AnimatorController, and SetState sets the grass, water and high-ground parameters
 * from the matching terrain components of the lane entity via the base class's
 * SetParameterForComponent.
 */
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.Game
{
	public class LaneViewStateController : ViewStateController
	{
		public static readonly AnimationParameter WaterParameter = new AnimationParameter{Name = "Water"};
		public static readonly AnimationParameter GrassParameter = new AnimationParameter { Name = "Grass" };
		public static readonly AnimationParameter HighGroundParameter = new AnimationParameter { Name = "Highground" };
		public static readonly AnimationParameter DisabledParamter = new AnimationParameter {Name = "Disabled"};

		public static LaneViewStateController GetInstance(GameObject laneView)
		{
			var animator = new AnimatorController(laneView.GetComponent<Animator>());
			return new LaneViewStateController(animator);
		}

		public LaneViewStateController(AnimatorController animator) : base(animator)
		{ }

		/// <summary>
		/// Called by LaneViewComponent.SetTerrainType; each terrain is handled separately, in the
		/// order grass, water, high ground.
		/// </summary>
		public void SetState(Entity lane)
		{
			SetParameterForComponent<GrassTerrain>(GrassParameter, lane);
			SetParameterForComponent<WaterTerrain>(WaterParameter, lane);
			SetParameterForComponent<HighgroundTerrain>(HighGroundParameter, lane);
		}
	}
}
