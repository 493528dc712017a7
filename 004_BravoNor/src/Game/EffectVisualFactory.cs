/*
 * Abstract Unity component for effect visuals. A subclass loads its resources through Precache,
 * which reports back through onCached, and builds an EffectAnimation for a card and its target
 * positions. It then releases those resources with Uncache. The serialized EventToRespondTo, read
 * through EventType, names the animation event type it answers.
 */
using JetBrains.Annotations;
using BravoNor.Common;
using UnityEngine;
using System.Collections.Generic;

namespace BravoNor.Game
{
    public abstract class EffectVisualFactory : MonoBehaviour, PrecacheableResource
    {
        public const int INVALID_EVENT_ID = -1;
    
        [SerializeField, UsedImplicitly]
        protected AnimationEventType EventToRespondTo;
        public int EventId;
        public int OnOffId;
        
        public bool ApplyTargetReaction = true;

        public abstract void Precache(ResourceCache cache, System.Action onCached);

        public abstract EffectAnimation CreateVisual(EffectAnimationFactory factory, List<Vector3> targetPositions, CardView card);
        
        public abstract void Uncache(ResourceCache cache);

        public AnimationEventType EventType
        {
            get { return EventToRespondTo; }
        }
    }
}
