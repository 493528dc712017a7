/*
 * Holds one prefab path per floating banner and a hidden field for each instance built from those
 * paths, plus two settings.
 */
using BravoNor.CopernicusEvents;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	public class FloatingTextViewComponent : View, FloatingTextView
	{
		public string ReadySetPlayPrefabPath;
		public string PlantsPlayPrefabPath;
		public string ZombiesPlayPrefabPath;
		public string ZombieTricksPrefabPath;
		public string FightPrefabPath;
		public string PlantsWinPrefabPath;
		public string ZombiesWinPrefabPath;
		public string HugeWavePrefabPath;

		[UnityEngine.HideInInspector]
		public UnityEngine.GameObject ReadySetPlayText;
		/// <summary>
		/// Hidden from the inspector because these references are filled in at runtime, not
		/// assigned by hand.
		/// </summary>
		[UnityEngine.HideInInspector]
		public UnityEngine.GameObject PlantsPlayText;
		[UnityEngine.HideInInspector]
		public UnityEngine.GameObject ZombiesPlayText;
		[UnityEngine.HideInInspector]
		public UnityEngine.GameObject ZombieTricksText;
		[UnityEngine.HideInInspector]
		public UnityEngine.GameObject FightText;
		[UnityEngine.HideInInspector]
		public UnityEngine.GameObject PlantsWinText;
		[UnityEngine.HideInInspector]
		public UnityEngine.GameObject ZombiesWinText;
		[UnityEngine.HideInInspector]
		public UnityEngine.GameObject HugeWaveText;

		public int NumberOfZombiesForHugeWaveText = 3;

		/// <summary>
		/// On by default.
		/// </summary>
		public bool ShowReadySetPlay = true;

		public UnityEngine.GameObject GetGameObject ()
		{
			return gameObject;
		}

		/// <summary>
		/// Always false, so this view never reports a point as hitting it.
		/// </summary>
		public bool Overlaps (UnityEngine.Vector2 point)
		{
			return false;
		}
	}
}
