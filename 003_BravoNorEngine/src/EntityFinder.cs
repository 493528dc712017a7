/*
 * Returns, in model order, every entity in the model that the query matches. The context is either
 * one built at construction or one the caller supplies.
 */
using System.Collections.Generic;

namespace BravoNor.Engine {
  public class EntityFinder {
    public readonly EntityQueryContext QueryContext;
    readonly EntityModel Model;

    public EntityFinder(EntityModel model) {
      Model = model;
      QueryContext = new EntityQueryContext { Model = model };
    }

    public virtual List<Entity> FindEntities(EntityQuery query) {
      return RunQuery(query, QueryContext);
    }

    public virtual List<Entity> FindEntities(EntityQuery query, EntityQueryContext context) {
      return RunQuery(query, context);
    }

    List<Entity> RunQuery(EntityQuery query, EntityQueryContext context) {
      // A new list is made on each call, so callers can change it without affecting the model.
      List<Entity> entities = new List<Entity>();

      foreach (Entity entity in Model.GetAllEntities()) {
        if (query.Matches(entity, context)) {
          entities.Add(entity);
        }
      }

      return entities;
    }
  }
}
