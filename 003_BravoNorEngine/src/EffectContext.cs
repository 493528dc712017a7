/*
 * Holds the target id, source id and data of an effect, with -1 meaning unset. CopyFrom replaces
 * all three, and Reset restores the defaults.
 */
namespace BravoNor.Engine {
  public class EffectContext {

    public int TargetId = -1;
    public int SourceId = -1;
    public readonly EffectData EffectData = new EffectData();

    public void CopyFrom(EntityQueryContext context) {
      CopyFrom(context.EffectContext);
    }

    public void CopyFrom(EffectContext context) {
      TargetId = context.TargetId;
      SourceId = context.SourceId;
      EffectData.CopyFrom(context.EffectData);
    }

    public void Reset() {
      TargetId = -1;
      SourceId = -1;
      EffectData.Clear();
    }
  }
}
