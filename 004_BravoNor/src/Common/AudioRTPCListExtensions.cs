namespace BravoNor.Common
{
	public static class AudioRTPCListExtensions
	{
		private const uint FNV_OFFSET_BASIS = 2166136261u;
		private const uint FNV_PRIME = 16777619u;

		/// <summary>
		/// The sound engine's id of the parameter: the 32-bit FNV-1 hash of its lower-case name.
		/// </summary>
		public static uint ToID(this AudioRTPCList rtpc)
		{
			uint hash = FNV_OFFSET_BASIS;
			foreach (char c in rtpc.ToString().ToLowerInvariant())
			{
				hash = unchecked(hash * FNV_PRIME);
				hash ^= (byte)c;
			}
			return hash;
		}
	}
}
