/*
 * Configures the default effect visual factory to spawn the figurine heal prefab in response to
 * Heal animation events.
 */
using BravoNor.Application;

namespace BravoNor.Game
{
	public class HealEffectVisualFactory : DefaultEffectVisualFactory
	{
		public HealEffectVisualFactory()
		{
			PrefabPath = "Prefabs/FX/figurine_heal";
			EventToRespondTo = AnimationEventType.Heal;
		}
	}
}
