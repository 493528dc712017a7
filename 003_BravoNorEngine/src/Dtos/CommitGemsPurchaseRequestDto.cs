/*
 * Request data that names, by its Sku string, the gem purchase to commit.
 */
using System.Diagnostics.CodeAnalysis;

namespace BravoNor.Engine.Dtos
{
	[ExcludeFromCodeCoverage]
    public class CommitGemsPurchaseRequestDto
    {
        public string Sku;
    }
}
