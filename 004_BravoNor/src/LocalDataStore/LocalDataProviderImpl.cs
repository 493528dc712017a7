using BravoNor.Engine.Data;

namespace BravoNor.LocalDataStore
{
	public class LocalDataProviderImpl : LocalDataProvider
	{
		[Inject]
		public LocalDataPersister LocalDataPersister { private get; set; }

		// Cache the LocalData so our models aren't loading from disk on the UI thread whenever they access this data.
		private LocalData LocalDataCache;
	
		public LocalData GetLocalData()
		{
			return GetOrLoadCachedLocalData();
		}

		public void PersistLocalData()
		{
			// Writes the cached instance, so edits made through GetLocalData are what gets saved.
			LocalData localData = GetOrLoadCachedLocalData ();
			LocalDataPersister.Write (localData);
		}

		public void ResetAndPersistLocalData ()
		{
			LocalDataCache = new LocalData();
			LocalDataPersister.Write (LocalDataCache);
		}

		private LocalData GetOrLoadCachedLocalData ()
		{
			if (LocalDataCache != null)
			{
				return LocalDataCache;
			}
			LocalDataCache = LocalDataPersister.LoadOrCreate ();
			return LocalDataCache;
		}
	}
}
