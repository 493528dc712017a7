/*
 * Plays one projectile as an effect animation. The factory fills the public fields before start.
 * On start, it instantiates the prefab already held in the resource cache under EffectPath and
 * fires it from SourceLocation to TargetLocation over FlyingTime. It reports completion when the
 * projectile's own completion signal fires. When the origin type is Hero, the start point is
 * replaced by the owning hero avatar's projectile position. A missing prefab, or a prefab without
 * a Projectile component, ends the animation at once without firing.
 */
using UnityEngine;
using strange.extensions.context.api;
using BravoNor.Engine;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class ProjectileEffectVisual : EffectAnimation, BravoNor.Common.CardViewProvider
    {
        public string EffectPath;
        public string SourceObjectName;
        public ProjectileOriginType SourceLocationType;
        public Vector3 SourceLocation;
        public Vector3 TargetLocation;
        public float FlyingTime;
        /// <summary>
        /// Set only by HandleComplete, and read by both IsCompleted and CanYield.
        /// </summary>
        private bool IsComplete = false;
        private Projectile Projectile;
        public CardView SourceCardView;

        [Inject]
        public ResourceInstantiator ResourceInstantiator
        {
            private get;
            set;
        }

        [Inject]
        public EntityUtils EntityUtils
        {
            private get;
            set;
        }

        [Inject]
        public EntityViewMapper ViewMap
        {
            private get;
            set;
        }

        [Inject]
        public ChannelLogger Logger
        {
            private get;
            set;
        }

        [Inject]
        public BravoNor.Common.ResourceCache ResourceCache
        {
            private get;
            set;
        }

        [Inject( ContextKeys.CONTEXT_VIEW )]
        public GameObject RootView
        {
            private get;
            set;
        }

        protected override void OnStarted()
        {
            // Returns null when the cache holds no GameObject for EffectPath; the error is then
            // logged and the animation completes without firing.
            GameObject projectileObject = CreateProjectile();

            if( projectileObject == null )
            {
                Logger.LogError( "GAME", "Null projectile Prefab: " + EffectPath + " on " + SourceObjectName );
                HandleComplete();
                return;
            }

            Projectile = projectileObject.GetComponent< Projectile >();
            if ( Projectile == null )
            {
                Logger.LogError( "GAME","Projectile is missing required component. " + projectileObject.name );
                // The cached prefab lacks the component, so its cache entry is dropped before
                // completing.
                ResourceCache.UncacheResource( EffectPath );
                HandleComplete();
                return;
            }

            // Subscribed before firing; HandleProjectileComplete unsubscribes itself so the
            // projectile's signal keeps no reference to this visual.
            Projectile.CompleteSignal.AddListener( HandleProjectileComplete );

            if( SourceLocationType == ProjectileOriginType.Hero )
            {
                SetSourceLocationFromHero();
            }

            var destroyer = new BravoNor.Common.CachedObjectDestroyer( EffectPath, ResourceCache );
            Projectile.Fire( SourceLocation, TargetLocation, FlyingTime, destroyer );
        }

        private GameObject CreateProjectile()
        {
            var resource = ResourceCache.GetCachedResource( EffectPath ) as GameObject;
            if( resource == null )
            {
                return null;
            }

            return ResourceInstantiator.InstantiatePrefabWithoutContextAdd( resource, RootView );
        }

        private void HandleProjectileComplete()
        {
            Projectile.CompleteSignal.RemoveListener( HandleProjectileComplete );
            HandleComplete();
        }

        private void HandleComplete()
        {
            IsComplete = true;
            CompleteSignal.Dispatch( this );
        }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return IsComplete;
        }

        public CardView CardView
        {
            get
            {
                return SourceCardView;
            }
        }

        /// <summary>
        /// Needs SourceCardView. Its card entity's owner id finds the PlayerView, whose hero avatar
        /// supplies the launch point that overwrites the factory-set SourceLocation.
        /// </summary>
        private void SetSourceLocationFromHero()
        {
            var playerId = EntityUtils.GetOwnerId( SourceCardView.GetCardEntityId() );
            var player = ViewMap.GetViewObject< PlayerView >( playerId );
            var heroView = player.GetHeroView();
            SourceLocation = heroView.GetAvatar().GetHeroProjectilePosition();
        }
    }
}
