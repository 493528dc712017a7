using UnityEngine;
using UnityEngine.UI;

namespace Carrot
{
	[AddComponentMenu ("Carrot/Cheats/Internal/Cheat Command Database Adaptor")]
	public class CheatCommandDatabaseAdaptor : DatabaseAdaptorBase
	{
		[SerializeField]
		GameObject PrefabGroup;

		[SerializeField]
		GameObject	RootObjectToHide;

		protected override GameObject GetPrefab(object record)
		{
			// Groups must be tested first, since a group may also be a CheatCommandBase and would
			// otherwise get the default prefab.
			if (record is CheatCommandGroup)
			{
				return PrefabGroup;
			}

			if (record is CheatCommandBase)
			{
				return PrefabDefault;
			}

			// Records that are neither groups nor commands get no prefab.
			return null;
		}
		
		/// <summary>
		/// Sets whether the command database should be rendered.
		/// </summary>
		/// <param name="visible">True if the view should be rendered.</param>
		public void SetVisible (bool visible)
		{
			if (RootObjectToHide != null)
			{
				RootObjectToHide.SetActive(visible);
			}
		}
	}
}
