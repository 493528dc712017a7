namespace IxlaRia
{
	/// <summary>
	/// Hands the SDK's persona conflict resolver to the app: the conflicting personas, and settling
	/// on one of them.
	/// </summary>
	public class PersonaConflictResolverWrapper : PersonaConflictResolver
	{
		private readonly NimbleBridge_NexusPersonaConflictResolver Resolver;

		public PersonaConflictResolverWrapper(NimbleBridge_NexusPersonaConflictResolver resolver)
		{
			Resolver = resolver;
		}

		public bool IsInvalid
		{
			get
			{
				return Resolver == null || Resolver.IsInvalid;
			}
		}

		public string[] GetConflictedPersonaIds()
		{
			return Resolver.GetConflictedPersonaIds();
		}

		public void ResolveConflict(string activePersonaId)
		{
			Resolver.ResolveConflict(activePersonaId);
		}

		public void CancelConflictResolution()
		{
			Resolver.CancelConflictResolution();
		}
	}
}
