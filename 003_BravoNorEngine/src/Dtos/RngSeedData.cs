/*
 * Random generator state: a seed and a call count.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Engine.Dtos
{
	[ExcludeFromCodeCoverage]
	public class RngSeedData
	{
		public ulong Seed { get; set; }
		public ulong Calls { get; set; }
	}
}
