/*
 * Instantiates the target icon prefab as a TargetIconView, either at once or asynchronously with a
 * callback and an optional parent; the path is the same one TargetIconAssetTask loads.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class TargetIconViewFactory
    {
        public virtual TargetIconView CreateView(ResourceInstantiator resourceInstantiator)
        {
            return resourceInstantiator.InstantiatePrefab<TargetIconView, TargetIconViewComponent>("Prefabs/CardShell/TargetIcon");
        }

        public ResourceLoadRequest CreateViewAsync(ResourceInstantiator resourceInstantiator, Action<TargetIconView> callback, GameObject parentGameObject = null)
        {
            return resourceInstantiator.InstantiatePrefabAsync<TargetIconView, TargetIconViewComponent>("Prefabs/CardShell/TargetIcon", callback, parentGameObject);
        }
    }
}
