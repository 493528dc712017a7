/*
 * Command that stays retained until CatalogService answers the catalog request, then releases
 * whatever the success flag is.
 */
using BravoNor.Application;
using BravoNor.Identity;
using ValidationAndParsing;

namespace BravoNor.Store
{	
	public class GetCatalogCommand : HeroesCommand
	{
		[Inject] public CatalogService CatalogService { private get; set; }

		public override void Execute ()
		{
			Retain ();
			CatalogService.GetCatalog (delegate(bool success, ValidationAndParsing.Catalog catalog) {
				Release ();
			});
		}
	}
}
