/*
 * On registration, adds its OpponentSuperblockHandViewComponent to NonEntityViewMapper under
 * NonEntityViewId.OpponentSuperblockHand, so other code can look it up by that id.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	public class OpponentSuperblockHandViewMediator : Mediator
	{
		[Inject]
		public OpponentSuperblockHandViewComponent ViewComponent { private get; set; }

		[Inject]
		public NonEntityViewMapper NonEntityViewMapper { private get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			NonEntityViewMapper.AddViewObject(NonEntityViewId.OpponentSuperblockHand, ViewComponent);
		}
	}
}
