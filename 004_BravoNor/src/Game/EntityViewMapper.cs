using strange.extensions.signal.impl;
using System.Collections.Generic;
using BravoNor.Editor;
using BravoNor.Engine;

namespace BravoNor.Game
{
	/// <summary>
	/// Maps entity ids to their views. ViewMap holds one view per id; ViewMapToReplace holds a FIFO
	/// list of pending replacement views per id.
	/// </summary>
	public class EntityViewMapper
	{
		[Inject]
		public ChannelLogger Logger { private get; set; }
		[Inject]
		public EntityModel EntityModel { private get; set; }
		private readonly Dictionary<int, ViewObject> ViewMap = new Dictionary<int, ViewObject>();
		private readonly Dictionary<int, List<ViewObject>> ViewMapToReplace = new Dictionary<int, List<ViewObject>>();

		// Queries a view for a particular entity.
		public ViewObject GetViewObject(int entityId)
		{
			ViewObject viewObject;
			ViewMap.TryGetValue(entityId, out viewObject);
			return viewObject;
		}

		// Queries a view by the generic type of its view model.  Use when needing specific
		// properties of the view model for the returned view.
		public T GetViewObject<T>(int entityId) where T : class
		{
			// Throws ViewMapException, after logging the entity's components, when the view is
			// missing or of another type.
			T view = GetViewObject(entityId) as T;
			if (view == null)
			{
				LogEntityDetails(entityId);
				throw new ViewMapException("View not mapped to " + typeof(T) + " for entity " + entityId);
			}
			return view;
		}

		// Adds a mapping of a view by view mediator entity id to the view itself.
		public void AddViewObject(int entityId, ViewObject viewObject)
		{
			// Dictionary.Add throws on a duplicate id, so the old view must be removed before a
			// new one is mapped.
			ViewMap.Add(entityId, viewObject);
		}

		// Removes a mapping of a particular view mediator entity id.
		public void RemoveViewObject(int viewId)
		{
			ViewMap.Remove(viewId);
		}

		// This is a stop gap until we're able to deal better with replacing views.  
		// Parent containers often incorrectly release child containers due to this.  
		public void AddReplacementViewObject(int entityId, ViewObject viewObject)
		{
			// Several replacement views may queue for the same id; they are taken oldest first.
			if(!ViewMapToReplace.ContainsKey(entityId))
			{
				ViewMapToReplace[entityId] = new List<ViewObject>();	
			}
			ViewMapToReplace[entityId].Add(viewObject);
		}

		// This is a stop gap until we're able to deal better with replacing views.  
		// Parent containers often incorrectly release child containers due to this.  
		public T GetToReplaceViewObject<T>(int entityId) where T : class
		{
			T view = GetToReplaceViewObject(entityId) as T;
			if (view == null)
			{
				LogEntityDetails(entityId);
				throw new ViewMapException("View not mapped to " + typeof(T) + " for entity " + entityId);
			}
			return view;
		}

		// This is a stop gap until we're able to deal better with replacing views.  
		// Parent containers often incorrectly release child containers due to this.  
		public ViewObject GetToReplaceViewObject(int entityId)
		{
			List<ViewObject> viewObjects;
			ViewMapToReplace.TryGetValue(entityId, out viewObjects);
			if(viewObjects != null)
			{
				// Returns the oldest queued replacement; the list is never left empty because
				// removal drops the key at zero.
				return viewObjects[0];
			}
			return null;
		}

		// This is a stop gap until we're able to deal better with replacing views.  
		// Parent containers often incorrectly release child containers due to this.  
		public void RemoveToReplaceViewObject(int viewId)
		{
			List<ViewObject> viewObjects;
			ViewMapToReplace.TryGetValue(viewId, out viewObjects);
			if(viewObjects != null)
			{
				viewObjects.RemoveAt(0);
				// The key is dropped when the list empties, so lookups return null rather than
				// hitting an empty list.
				if(viewObjects.Count == 0)
				{
					ViewMapToReplace.Remove(viewId);
				}
			}
			else
			{
				Logger.LogDebug ("GAME", "Removing replacement view that doesn't exist for entity" + viewId);
			}
		}

		private void LogEntityDetails (int entityId)
		{
			string entityInformation = "Entity " + entityId + ":\n";
			Entity entity = this.EntityModel.GetEntityById (entityId);
			if (entity != null)
			{
				PoolableList<Component> components = entity.GetComponents<Component> ();
				foreach (Component component in components)
				{
					entityInformation += component + "\n";
				}
			}
			Logger.LogDebug ("GAME", entityInformation);
		}

		public List<ViewObject> GetAllViews()
		{
			// Result lists main views first, then every queued replacement; an entity can appear
			// twice.
			List<ViewObject> viewObjects = new List<ViewObject>();
			viewObjects.AddRange(this.ViewMap.Values);
			foreach(List<ViewObject> viewObjectsToReplace in this.ViewMapToReplace.Values) {
				viewObjects.AddRange(viewObjectsToReplace);
			}
			return viewObjects;
		}
	}
}
