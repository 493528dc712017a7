/*
 * Builds projectile effect visuals and preloads the prefabs they need. Precache asks the resource
 * cache for either the random prefab paths or the single PrefabPath. It stores each prefab that
 * caches successfully and calls the supplied callback once every request has answered, whether it
 * succeeded or failed. CreateVisual later picks one stored entry at random and hands its path,
 * timing and positions to a new ProjectileEffectVisual, which looks the prefab up in the cache
 * again by that path. Uncache releases each stored path.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Game
{
    public class ProjectileEffectVisualFactory : EffectVisualFactory, ProjectileVisualFactory
    {
        public string PrefabPath = "Prefabs/FX/projectile_v01";
        public ProjectileType ProjectileType;
        public List< string > RandomProjectilesPrefabPath;
        public float FlyingTime = 1.0f;
        public ProjectileOriginType MuzzleOriginType;
        public Transform MuzzleOrigin;

        /// <summary>
        /// Holds entries only for prefabs that cached successfully; failed paths are never added,
        /// so this can hold fewer entries than paths requested.
        /// </summary>
        private readonly List< ResourceEntry > ProjectileEffectResources = new List< ResourceEntry >();

        private int ProjectileEffectLoadCount;
        /// <summary>
        /// Outstanding cache requests from the last Precache; the callback fires when this drops to
        /// zero.
        /// </summary>
        private int EffectLoadCount;

        public ProjectileEffectVisualFactory()
        {
        }

        public void OnDestroy()
        {
            ProjectileEffectResources.Clear();
        }

        public override void Precache( ResourceCache cache, Action onCached )
        {
            var projectilePaths = new List< string >();
            // A Random type with an empty list falls back to PrefabPath, so at least one path is
            // always requested and the count starts at one or more.
            if( ProjectileType == BravoNor.Game.ProjectileType.Random && RandomProjectilesPrefabPath.Count > 0 )
            {
                projectilePaths.AddRange( RandomProjectilesPrefabPath );
            }
            else
            {
                projectilePaths.Add( PrefabPath );
            }

            EffectLoadCount = projectilePaths.Count;
            foreach( var resourcePath in projectilePaths )
            {
                var entry = new ResourceEntry { Path = resourcePath };
                GetOrCacheAndStore( cache, resourcePath, ( GameObject go ) =>
                {
                    // Runs only on success; entries are appended in the order the cache reports
                    // success, not in list order.
                    entry.Resource = go;
                    ProjectileEffectResources.Add( entry );
                }, onCached );
            }
        }

        private void GetOrCacheAndStore( ResourceCache cache, string path, Action< GameObject > storeAction, Action onAllCached )
        {
            cache.CacheResource< GameObject >( path, ( string receivedPath, bool success ) =>
            {
                if( success )
                {
                    HandleResourceCached( cache, storeAction, receivedPath, onAllCached );
                }
                else
                {
                    HandleResourceCacheFailed( onAllCached );
                }
            } );
        }

        private void HandleResourceCached( ResourceCache cache, Action< GameObject > storeAction, string resourcePath, Action onAllCached )
        {
            storeAction( (GameObject)cache.GetCachedResource( resourcePath ) );
            DecrementLoadCountAndDispatchIfDone( onAllCached );
        }

        private void HandleResourceCacheFailed( Action onAllCached )
        {
            DecrementLoadCountAndDispatchIfDone( onAllCached );
        }

        /// <summary>
        /// Example: with three paths the count goes 3, 2, 1, 0 across the responses, and
        /// onAllCached runs once, on the last.
        /// </summary>
        private void DecrementLoadCountAndDispatchIfDone( Action onAllCached )
        {
            EffectLoadCount--;
            if( EffectLoadCount == 0 )
            {
                onAllCached();
            }
        }

        /// <summary>
        /// Loads through the instantiator instead of the cache, adds the entry, and calls onLoaded
        /// when the separate ProjectileEffectLoadCount counter reaches zero.
        /// </summary>
        private void LoadRandomProjectile( ResourceInstantiator instantiator, Action onLoaded, string prefabPath )
        {
            instantiator.LoadResourceAsync<GameObject>( prefabPath, ( GameObject go ) =>
            {
                var resource = new ResourceEntry
                {
                    Path = prefabPath,
                    Resource = go
                };
        
                ProjectileEffectResources.Add( resource );
                ProjectileEffectLoadCount--;

                if( ProjectileEffectLoadCount == 0 )
                {
                    onLoaded();
                }
            } );
        }

        public void Start()
        {
        }

        public override EffectAnimation CreateVisual( EffectAnimationFactory factory, List< Vector3 > targetPositions, CardView card )
        {
            // A disabled component or an empty target list yields a NullEffectAnimation instead of
            // a projectile.
            if( !this.enabled ) { return factory.CreateEffectAnimation< NullEffectAnimation >(); }

            if( targetPositions.Count < 1 )
            {
                return factory.CreateEffectAnimation< NullEffectAnimation >();
            }

            var visual = factory.CreateEffectAnimation< ProjectileEffectVisual >();
            var resource = GetRandomProjectileResource();
            visual.EffectPath = resource.Path;
            visual.SourceObjectName = gameObject.name;
            visual.FlyingTime = FlyingTime;
            visual.SourceLocationType = MuzzleOriginType;
            // An assigned MuzzleOrigin sets the launch point; otherwise this object's own position
            // is used. A Hero origin type overrides this when the visual starts.
            visual.SourceLocation = MuzzleOrigin != null ? MuzzleOrigin.position : transform.position;
            // Only the first target position is used; further targets get no projectile.
            visual.TargetLocation = targetPositions[0];
            visual.SourceCardView = card;

            return visual;
        }

        public override void Uncache(ResourceCache cache)
        {
            for( int count=0; count<ProjectileEffectResources.Count; count++ )
            {
                cache.UncacheResource( ProjectileEffectResources[count].Path );
            }
        }

        private ResourceEntry GetRandomProjectileResource()
        {
            if( ProjectileEffectResources.Count > 0 )
            {
                // Unity's integer Random.Range excludes the upper bound, so with 3 entries the
                // index is 0, 1 or 2.
                return ProjectileEffectResources[ UnityEngine.Random.Range( 0, ProjectileEffectResources.Count ) ];
            }
            // Nothing was cached, so this returns a placeholder entry with no resource.
            return new ResourceEntry { Path=string.Empty, Resource=null };
        }

        public float GetFlyingTime()
        {
            return FlyingTime;
        }
    }
}
