/*
 * EntityModel creates pooled entities with increasing ids from its InstanceManager, finds them by
 * linear scan, and deep-copies or resets the whole set. History keeps records acquired from its
 * injected InstanceManager and returns them to it when cleared. The remaining two types are
 * exceptions for a missing entity and a duplicate component.
 */
using sgf = strange.extensions.signal.impl;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Engine {
  public class EntityModel : DeepCopyable {
    InstanceManager InstanceManager;

    /// <summary>
    /// Ids are never reused by RemoveEntity. Only SetNextEntityId, Reset and deep copy move this
    /// counter other than by creation.
    /// </summary>
    public int NextEntityId;
    public List<Entity> Entities = new List<Entity>();

    public EntityModel() {
      InstanceManager = new InstanceManager();
    }

    /// <summary>
    /// Marks the constructor for the injector to use. The parameterless one creates its own
    /// manager.
    /// </summary>
    [Construct]
    public EntityModel(InstanceManager instanceManager) {
      InstanceManager = instanceManager;
    }

    public void SetInstanceManager(InstanceManager im) {
      InstanceManager = im;
    }

    public int GetNextEntityId() {
      return NextEntityId;
    }

    public void SetNextEntityId(int nextEntityId) {
      NextEntityId = nextEntityId;
    }

    public void SetEntityList(List<Entity> entities) {
      // Stores the caller's list itself, so later changes to that list show up here.
      Entities = entities;
    }

    public Entity CreateEntity() {
      Entity entity = (Entity)InstanceManager.Acquire(typeof(Entity), false);
      // Giving the entity the model's manager makes its components come from the same pools.
      entity.InstanceManager = InstanceManager;
      entity.Id = NextEntityId;
      NextEntityId++;
      Entities.Add(entity);
      return entity;
    }

    public void RemoveEntity(Entity entity) {
      // Only removes the entity from the list. The entity is not returned to the pool.
      Entities.Remove(entity);
    }

    public virtual IList<Entity> GetAllEntities() {
      return Entities;
    }

    public virtual Entity GetEntityById(int entityId) {
      for (int i = 0; i < Entities.Count; i++) {
        Entity entity = Entities[i];
        if (entity.Id == entityId) {
          return entity;
        }
      }
      return null;
    }

    public virtual bool EntityExists(int entityId) {
      return GetEntityById(entityId) != null;
    }

    public T GetComponentByEntityId<T>(int entityId) where T : class, Component {
      Entity entity = GetEntityById(entityId);
      if (entity != null) {
        return entity.GetComponent<T>();
      }

      return default(T);
    }

    /// <summary>
    /// Example: a source with ids 3 and 7 and a counter of 8. Each CreateEntity call draws an id
    /// from this model's counter, DeepCopyFrom then overwrites it with 3 or 7, and the counter ends
    /// at 8. The copies are appended to any existing entities.
    /// </summary>
    public void DeepCopyFrom(object source, InstanceManager instanceManager) {
      EntityModel modelToCopy = (EntityModel)source;
      for (int i = 0; i < modelToCopy.Entities.Count; i++) {
        Entity entity = modelToCopy.Entities[i];
        Entity newEntity = CreateEntity();
        newEntity.DeepCopyFrom(entity, instanceManager);
      }
      NextEntityId = modelToCopy.NextEntityId;
    }

    /// <summary>
    /// Returns every entity to the pool and restarts ids at 0.
    /// </summary>
    public void Reset() {
      for (int i = 0; i < Entities.Count; i++) {
        Entity entity = Entities[i];
        InstanceManager.Return(entity);
      }
      Entities.Clear();
      NextEntityId = 0;
    }
  }

  public class EntityNotFoundException : Exception {
    public EntityNotFoundException(string message) : base(message) { }
  }

  public class History : Poolable {
    readonly List<Record> Records = new List<Record>();
    
    [Inject]
    public InstanceManager Instances { get; set; }

    public virtual T AddRecord<T>() where T : class, Record {
      // Records are acquired with injection.
      T record = Instances.Acquire<T>(true);
      AddRecord(record);
      return record;
    }

    public virtual Record AddRecord(Type recordType) {
      Record record = (Record) Instances.Acquire(recordType, true);
      AddRecord(record);
      return record;
    }

    public virtual void AddRecord(Record record) {
      Records.Add(record);
    }

    public virtual IList<Record> GetRecords() {
      return Records;
    }

    public void HandleReturnToPool(InstanceManager instanceManager) {
      // Records are returned before Instances is cleared, because RemoveAllRecords returns them
      // through Instances.
      RemoveAllRecords();
      Instances = null;
    }

    public void RemoveAllRecords() {
      foreach (Record record in Records) {
        Instances.Return(record);
      }
      Records.Clear();
    }
  }

  public class MultipleComponentsException : Exception {
    public MultipleComponentsException() : base() {}
  }
}
