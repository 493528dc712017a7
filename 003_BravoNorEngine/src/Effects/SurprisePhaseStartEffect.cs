/*
 * Phase effect bound to ZombieSurprisePhaseStartRecord, declaring no members.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Engine.Effects
{
    public class SurprisePhaseStartEffect : PhaseEffect<ZombieSurprisePhaseStartRecord>
    {
    }
}
