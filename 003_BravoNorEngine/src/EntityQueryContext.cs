/*
 * A pooled query context that carries SelfId and forwards TargetId, SourceId and EffectData to its
 * own EffectContext, so copying that context moves all three. The entity model is injected.
 */
namespace BravoNor.Engine {
  public class EntityQueryContext : Poolable {
    // Injected Members 
    [Inject]
    public EntityModel Model { get; set; }

    public int TargetId {
      get { return EffectContext.TargetId; }
      set { EffectContext.TargetId = value; }
    }

    public int SourceId {
      get { return EffectContext.SourceId; }
      set { EffectContext.SourceId = value; }
    }

    public EffectData EffectData {
      get { return EffectContext.EffectData; }
    }

    public readonly EffectContext EffectContext = new EffectContext();
    public int SelfId = -1;

    public void HandleReturnToPool(InstanceManager instanceManager) {
      SelfId = -1;
      EffectContext.Reset();
    }

    public Entity GetSelfEntity() {
      // Returns null when no entity has this id, which includes the default of -1.
      return Model.GetEntityById(SelfId);
    }

    public Entity GetTargetEntity() {
      return Model.GetEntityById(TargetId);
    }

    public void SetSelfIdFromEffectEntity(Entity effectEntity) {
      // Throws NullReferenceException if the entity has no EffectEntity component.
      SelfId = effectEntity.GetComponent<BravoNor.Engine.Components.EffectEntity>().SourceId;
    }
  }
}
