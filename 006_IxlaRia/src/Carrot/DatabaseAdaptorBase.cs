using System.Collections.Generic;
using UnityEngine;

namespace Carrot
{
	/// <summary>
	/// Shows a list of records: one prefab instance per record under this object, each filled
	/// through its DataAdaptorBase. The previous instances are destroyed first.
	/// </summary>
	public class DatabaseAdaptorBase : MonoBehaviour
	{
		[SerializeField]
		protected GameObject PrefabDefault;

		private readonly List<GameObject> Instances = new List<GameObject>();

		/// <summary>
		/// The prefab that shows the record; null leaves the record out.
		/// </summary>
		protected virtual GameObject GetPrefab(object record)
		{
			return PrefabDefault;
		}

		public void AdaptRecords(List<ICarrotDatabaseElement> records)
		{
			foreach (GameObject instance in Instances)
			{
				Destroy(instance);
			}
			Instances.Clear();

			foreach (ICarrotDatabaseElement record in records)
			{
				GameObject prefab = GetPrefab(record);
				if (prefab == null)
				{
					continue;
				}
				GameObject instance = Instantiate(prefab);
				instance.transform.SetParent(transform, false);
				instance.SetActive(true);
				DataAdaptorBase adaptor = instance.GetComponent<DataAdaptorBase>();
				if (adaptor != null)
				{
					adaptor.SetData(record);
				}
				Instances.Add(instance);
			}
		}
	}
}
