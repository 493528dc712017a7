/*
 * Asset holding a list of resource names; the resource-list conversion and the JSON export both
 * return that same list instance.
 */
using System.Collections.Generic;
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Game{

	public class ResourceListAsset : ScriptableObject, JsonEnabledAssetProcessor, ResourceListDataConverter {
		
		public const string HERO_LIST_ASSET_NAME = "HeroList";
		
		public List<string> ResourceNames;
		
		public List<string> ToResourceList()
		{
			return ResourceNames;
		}

		public object ToJsonObject()
		{
			return ToResourceList();
		}
	}
}
