using UnityEngine;

namespace Carrot
{
	/// <summary>
	/// A view that shows one record: SetData fills it, and Key names the record shown.
	/// </summary>
	public abstract class DataAdaptorBase : MonoBehaviour
	{
		public string Key;

		public abstract void SetData(object data);
	}
}
