/*
 * Declares an attack animation that collects effect records singly or as a list, takes a
 * local-card flag, and converts to an EffectAnimation.
 */
using BravoNor.Engine.Records;
using System.Collections.Generic;

namespace BravoNor.Game
{
    public interface AttackAnimation
    {
        void AddAttackEvent(EffectRecord record);
        void AddAttackEvents(List<EffectRecord> records);
        void SetIsLocalCard(bool isLocal);
        EffectAnimation ToEffectAnimation();
    }
}
