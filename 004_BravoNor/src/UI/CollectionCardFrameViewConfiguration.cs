using BravoNor.Engine;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.UI
{
    /// <summary>
    /// What a collection card frame shows. A value type: callers copy it, change the copy and apply
    /// it without touching the stored one.
    /// </summary>
    public struct CollectionCardFrameViewConfiguration
    {
        public Sprite CardFace;
        public CardColor Color;
        public FactionType Faction;
        public RarityValue Rarity;
        public string Set;
        public bool IsFighter;
        public bool IsPower;
        public bool ShowAttack;
        public int AttackAmount;
        public bool ShowHealth;
        public int HealthAmount;
        public bool ShowCost;
        public int CostAmount;
        public bool ShowCount;
        public int CountAmount;
        public bool ShowNewMarker;
        public bool Disabled;
        public CollectionCardButtonUnderlayView.ButtonStyleType[] ButtonTypes;

        /// <summary>
        /// Every field is pushed to the view on each call, not only changed ones. A configuration
        /// made with new() passes a null sprite, zero amounts and a null ButtonTypes to the view as
        /// they are.
        /// </summary>
        public void Apply(CollectionCardFrameView view)
        {
            view.SetCardFace(CardFace);
            view.SetColorAndRarity(Color, Rarity);
            view.SetCardKind(Faction, Set, IsFighter, IsPower);
            view.SetAttack(ShowAttack, AttackAmount);
            view.SetHealth(ShowHealth, HealthAmount);
            view.SetCost(ShowCost, CostAmount);
            view.SetCount(ShowCount, CountAmount);
            view.SetNewMarker(ShowNewMarker);
            view.SetDisabled(Disabled);
            view.SetButtons(ButtonTypes);
        }
    }
}
