/*
 * Shows one node on the progression map: lock or check icons, an active or inactive base for the
 * opponent faction, a dimmed avatar and optionally a static hero model. The mediator calls SetData
 * with the node's state and avatar, then AttachHero when the node uses a hero pose, and AttachHero
 * reads the state SetData stored. Press and release gestures animate only Playable nodes, and a
 * release dispatches PressedSignal with the node index. The view also answers which treasure chest
 * prefab path an avatar of a given representation type and faction uses.
 */
using System;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TouchScript.Gestures;
using UnityEngine;

namespace BravoNor.ProgressionScreen
{
    public class ProgressionNodeView : View
    {
        public GameObject LockIconPlants;

        public GameObject LockIconZombies;

        public GameObject CheckIcon;

        public GameObject ActiveZombieBase;

        public GameObject InactiveZombieBase;

        public GameObject ActivePlantBase;

        public GameObject InactivePlantBase;

        /// <summary>
        /// Dim amounts run from 0, no dimming, to 1; the dimmer's target is 1 minus the amount.
        /// </summary>
        [Range(0, 1)]
        public float LockedNodeDimAmount;

        [Range(0, 1)]
        public float CompletedNodeDimAmount;

        [Range(0, 1)]
        public float HeroDimAmount;

        public GameObject AvatarParent;

        public Vector3 AvatarOffset = Vector3.zero;

        public Vector3 AvatarScale = Vector3.one;

        [Space(10)]
        public Vector3 HeroOffset = Vector3.zero;

        public Vector3 HeroScale = Vector3.one;

        [Space(10)]
        public string TreasureChestPrefabPathPlants = "Prefabs/UI/ProgressionTreasureChestPlants";
        public string TreasureChestPrefabPathZombies = "Prefabs/UI/ProgressionTreasureChestZombies";

        [Space(10)]
        public string SpecialTresureChestPrefabPathPlants = "Prefabs/UI/ProgressionSpecialTreasureChestPlants";
        public string SpecialTresureChestPrefabPathZombies = "Prefabs/UI/ProgressionSpecialTreasureChestZombies";

        /// <summary>
        /// Value dispatched by PressedSignal on release; set by SetData.
        /// </summary>
        private int NodeIndex;

        private NodeState CurrentState;

        private Animator Animator;

        public readonly Signal<int> PressedSignal = new Signal<int>();

        private ProgressionAvatarView Avatar;

        private GameObject Hero;

        /// <summary>
        /// World position the hero had before it was parented, reused as a local offset.
        /// </summary>
        private Vector3 OriginalHeroPosition;

        protected override void Awake()
        {
            Animator = GetComponent<Animator>();
            // Both gesture components must be on this GameObject; the same handlers are
            // unsubscribed in OnDestroy.
            gameObject.GetComponent<PressGesture>().Pressed += OnPressed; 
            gameObject.GetComponent<ReleaseGesture>().Released += OnReleased;
            base.Awake();
        }

        protected override void OnDestroy()
        {
            gameObject.GetComponent<PressGesture>().Pressed -= OnPressed;
            gameObject.GetComponent<ReleaseGesture>().Released -= OnReleased;
            base.OnDestroy();
        }

        /// <summary>
        /// Completed shows the check and marks the avatar complete, Locked shows the faction's lock
        /// icon, and Playable shows no icon and marks the avatar active. The avatar is then
        /// parented and dimmed for the stored state.
        /// </summary>
        public void SetData(string nodeId, int nodeIndex, NodeState nodeState, FactionType factionType, ProgressionAvatarView avatar)
        {
            NodeIndex = nodeIndex;
            CurrentState = nodeState;
            Avatar = avatar;
            
            switch (nodeState)
            {
                case NodeState.Completed:
                    SetIconState(false, true, factionType);
                    avatar.SetIsNodeComplete(true);
                    break;
                case NodeState.Locked:
                    SetIconState(true, false, factionType);
                    break;
                case NodeState.Playable:
                    SetIconState(false, false, factionType);
                    avatar.SetIsNodeActive(true);
                    break;
            }

            SetBaseState(nodeState, factionType);
            AttachRepresentationGameObject(avatar);
        }

        /// <summary>
        /// Completed and Locked use their configured amounts; Playable keeps 0, so it is not
        /// dimmed.
        /// </summary>
        private float GetAvatarDimAmount(NodeState nodeState)
        {
            float dimAmount = 0;
            switch (nodeState)
            {
                case NodeState.Completed:
                    dimAmount = CompletedNodeDimAmount;
                    break;
                case NodeState.Locked:
                    dimAmount = LockedNodeDimAmount;
                    break;
            }
            return dimAmount;
        }

        /// <summary>
        /// Every state other than Playable uses the one HeroDimAmount.
        /// </summary>
        private float GetHeroDimAmount(NodeState nodeState)
        {
            return nodeState == NodeState.Playable ? 0 : HeroDimAmount;
        }

        /// <summary>
        /// Must come after SetData, since the dim amount depends on CurrentState. The hero keeps
        /// its local values when parented, then its local position becomes HeroOffset plus its old
        /// world position, e.g. a hero at (0, 1, 0) with HeroOffset (2, 0, 0) ends at local (2, 1,
        /// 0).
        /// </summary>
        public void AttachHero(GameObject hero)
        {
            Hero = hero;
            OriginalHeroPosition = hero.transform.position;
            hero.transform.SetParent(AvatarParent.transform, false);
            hero.transform.localPosition = HeroOffset + OriginalHeroPosition;
            hero.transform.localScale = HeroScale;
            DimGameObject(hero, GetHeroDimAmount(CurrentState));
        }

        /// <summary>
        /// The avatar and all its children take AvatarParent's layer, and it is placed by
        /// AvatarOffset and AvatarScale.
        /// </summary>
        private void AttachRepresentationGameObject(ProgressionAvatarView avatar)
        {
            avatar.transform.SetParent(AvatarParent.transform, false);
            avatar.transform.localPosition = AvatarOffset;
            avatar.transform.localScale = AvatarScale;
            UIUtilities.SetLayerRecursively(avatar.gameObject, AvatarParent.layer);
            DimGameObject(avatar.gameObject, GetAvatarDimAmount(CurrentState));
        }

        private void DimGameObject(GameObject view, float dimAmount)
        {
            // get or add the Dimmer on the GameObject because pooling doesn't clean this up
            Dimmer viewDimmer = view.GetComponent<Dimmer>();
            if (viewDimmer == null)
            {
                viewDimmer = view.AddComponent<Dimmer>();
            }
            // do not fade the sprites, snap to the target instead.
            viewDimmer.ScrapeRenderers();
            // The target set below is 1 minus the dim amount, e.g. 0.3 gives 0.7 and an undimmed 0
            // gives 1.
            viewDimmer.DimTime = 0f;
            // make it fade to the opposite
            viewDimmer.SetTarget(1f - dimAmount);
        }

        /// <summary>
        /// All four bases are hidden first and exactly one is shown: Plants use the plant bases and
        /// every other faction the zombie bases, with Completed or Locked picking the inactive base
        /// and Playable the active one.
        /// </summary>
        private void SetBaseState(NodeState baseState, FactionType forFaction)
        {
            ActivePlantBase.gameObject.SetActive(false);
            ActiveZombieBase.gameObject.SetActive(false);
            InactivePlantBase.gameObject.SetActive(false);
            InactiveZombieBase.gameObject.SetActive(false);

            GameObject node;

            if (forFaction == FactionType.Plants)
            {
                if (baseState == NodeState.Completed || baseState == NodeState.Locked)
                {
                    node = InactivePlantBase;
                }
                else
                {
                    node = ActivePlantBase;
                }
            }
            else 
            {
                if (baseState == NodeState.Completed || baseState == NodeState.Locked)
                {
                    node = InactiveZombieBase;
                }
                else
                {
                    node = ActiveZombieBase;
                }
            }

            node.gameObject.SetActive(true);
        }

        /// <summary>
        /// Only the given faction's lock icon can show, the other faction's lock is always hidden,
        /// and the check icon is shared by both factions.
        /// </summary>
        private void SetIconState(bool lockVisible, bool checkVisible, FactionType faction)
        {
            if (faction == FactionType.Plants)
            {
                LockIconPlants.SetActive(lockVisible);
                LockIconZombies.SetActive(false);
            }
            else
            {
                LockIconPlants.SetActive(false);
                LockIconZombies.SetActive(lockVisible);
            }

            CheckIcon.SetActive(checkVisible);

        }

        /// <summary>
        /// Non-Playable nodes ignore the release, so Locked and Completed nodes never raise
        /// PressedSignal.
        /// </summary>
        private void OnReleased(object sender, EventArgs eventArgs)
        {
            if (CurrentState == NodeState.Playable)
            {
                Animator.SetTrigger(AnimatorParameters.IdleTrigger.Id);

                PressedSignal.Dispatch(NodeIndex);
            }
        }

        private void OnPressed(object sender, EventArgs eventArgs)
        {
            if (CurrentState == NodeState.Playable)
            {
                Animator.SetTrigger(AnimatorParameters.DownTrigger.Id);
            }
        }

        /// <summary>
        /// ZombieFace and StaticHeroPose get the special chest path and every other type the normal
        /// one; within each, Plants get the plants path and any other faction the zombies path.
        /// </summary>
        public string GetAvatarPrefabPath(NodeRepresentationType type, FactionType faction)
        {
            if (type == NodeRepresentationType.ZombieFace || type == NodeRepresentationType.StaticHeroPose)
            {
                return GetSpecialTreasureChestPath(faction);
            }

            return GetNormalTreasureChestPath(faction);
        }

        private string GetNormalTreasureChestPath(FactionType faction)
        {
            return faction == FactionType.Plants ?
                   TreasureChestPrefabPathPlants :
                   TreasureChestPrefabPathZombies;
        }

        private string GetSpecialTreasureChestPath(FactionType faction)
        {
            return faction == FactionType.Plants ?
                   SpecialTresureChestPrefabPathPlants :
                   SpecialTresureChestPrefabPathZombies;
        }

        /// <summary>
        /// The mediator assigns Playable to the game config's current node, Completed to other
        /// nodes with wins and Locked to the rest.
        /// </summary>
        public enum NodeState
        {
            Locked,
            Playable,
            Completed
        }
    }
}
