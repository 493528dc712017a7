/*
 * Context for a regular local PvE game. After the base bindings, the shared PvE mapper adds the
 * common bindings and the regular initialization bindings.
 */
using UnityEngine;

namespace BravoNor.Game
{

	public class LocalPveGameContext : GameContext
	{
		public LocalPveGameContext(MonoBehaviour view, bool autoStartup) : base(view, autoStartup) {}

		protected override void mapBindings()
		{
			base.mapBindings();

			PvEGameContextMapper mapper = new PvEGameContextMapper(this);
			mapper.MapCommonBindings();
			mapper.MapRegularGameInitializationBindings();
		}
	}

}
