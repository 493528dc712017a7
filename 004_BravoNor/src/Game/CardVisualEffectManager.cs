/*
 * Keeps the visual effects attached to one card and finds the active one of a given type. Adding
 * an effect that is already listed is ignored. DestroyAll calls Destroy on each effect before
 * emptying the list.
 */
using System.Collections.Generic;

namespace BravoNor.Game
{
    public class CardVisualEffectManager
	{
        private readonly List<CardVisualEffect> Effects = new List<CardVisualEffect>(1);

        public void AddVisualEffect(CardVisualEffect effect)
        {
            if (!Effects.Contains(effect))
            {
                Effects.Add(effect);
            }
        }

        /// <summary>
        /// Returns the first effect in insertion order that is both active and of the requested
        /// type, or null. An inactive effect still in the list is skipped.
        /// </summary>
        public CardVisualEffect GetEffectOfType(CardVisualEffectType type)
        {
            foreach (var effect in Effects)
            {
                var type2 = effect.GetVisualEffectType();
                var isActive = effect.GetIsActive();
                if (isActive && type == type2)
                {
                    return effect;
                }
            }
            return null;
        }

        public void DestroyAll()
        {
            foreach(var effect in Effects)
            {
                effect.Destroy();
            }

            Effects.Clear();
        }

        public void RemoveVisualEffect(CardVisualEffect effect)
        {
            Effects.Remove(effect);
        }
    }
}
