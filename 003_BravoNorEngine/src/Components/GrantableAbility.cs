/*
 * Tracks whether a granted ability is active as a list of duration counters: each grant adds an
 * entry, each removal takes one away, and the ability is active while any entry remains. A
 * persistent ability keeps one Permanent entry that Reset restores.
 */
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public abstract class GrantableAbility : Component, Poolable, DeepCopyable
    {
        public readonly ModifiableCounterGroup Counters = new ModifiableCounterGroup();

        public void MakePersistant()
        {
            // Sets the flag and adds a Permanent counter; calling it twice adds two entries until
            // the next Reset.
            Counters.IsPersistent = true;
            AddCounter(EffectDuration.Permanent);
        }

        public bool IsActive()
        {
            return Counters.Durations.Count > 0;
        }
        
        public void AddCounter(EffectDuration duration)
        {
            Counters.Durations.Add(duration);
        }

        public void RemoveCounter(EffectDuration duration)
        {
            // Removes a single matching entry, so [Permanent, Permanent] becomes [Permanent] and
            // the ability stays active.
            Counters.Durations.Remove(duration);
        }

        public void RemoveAllCountersForDuration(EffectDuration effectDuration)
        {
            // Drops every entry of that duration at once, e.g. two entries of one duration and one
            // of another leave just the other.
            Counters.Durations.RemoveAll(duration => duration == effectDuration);
        }

        public void Reset()
        {
            // Afterwards a persistent ability holds exactly one Permanent entry and stays active;
            // a non-persistent one becomes inactive.
            Counters.Durations.Clear();

            if (Counters.IsPersistent)
            {
                Counters.Durations.Add(EffectDuration.Permanent);
            }
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            // Unlike Reset, pooling also drops the persistent flag.
            Counters.IsPersistent = false;
            Counters.Durations.Clear();
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            Counters.DeepCopyFrom(((GrantableAbility)source).Counters, instanceManager);
        }
    }
}
