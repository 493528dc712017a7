/*
 * Persists LocalData through the identity-based persister base, using the file name "Local".
 */
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.LocalDataStore
{
	public class LocalDataPersister : AbstractIdentityBasedPersister<LocalData>
	{
		protected override string GetFileName()
		{
			return "Local";
		}
	}
}
