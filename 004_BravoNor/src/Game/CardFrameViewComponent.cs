/*
 * Unity view for a card's frame. It shows attack, health and sun cost numbers, tints them against
 * their starting values, drives the frame's Animator through triggers, and chooses the frame and
 * background sprites. Stat state lives in paired fields (initial and current, plus a max for
 * health); each change updates the field, then re-renders the text and colour. Icon and board-base
 * sprites are handed to CardFrameIconView and CardFrameOnBoardSpriteView, which are built in
 * Awake, so the forwarding methods need Awake to have run. Text visibility is toggled on the
 * parents of the text objects, and a lock flag keeps attack from reappearing on its own.
 */
using System;
using strange.extensions.mediation.impl;
using UnityEngine;
using TMPro;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    /// <summary>
    /// RequireComponent makes Unity add the Animator and listener when they are missing, so the
    /// GetComponent calls in Awake find them.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(StateMachineBehaviourListener))]
    public class CardFrameViewComponent: View, CardFrameView, MecanimControlledView, ViewObject
    {
        public TextMeshPro AttackUI;
        public TextMeshPro HealthUI;
        public TextMeshPro SunCostUI;
        public ParticleSystem HealthEmitter;
        public CardFrameIconSprites IconSprites;
        public GameObject AttackSprite;
        public GameObject HealthSprite;
        public GameObject TriggeredSprite;
        public CardFrameOnBoardSprites OnBoardSprites;
        public GameObject ZombieBaseFrontSprite;
        public GameObject ZombieBaseBackSprite;
        public CardFrameViewFrameSprites FrameSprites;
        public SpriteRenderer FrameFrontSprite;
        public ScriptableObjectColorScheme ColorScheme;
        public SpriteRenderer ColorizedBackground;

        private Animator Animator;
        private StateMachineBehaviourListener StateChangeListener;

        /// <summary>
        /// The initial value is the reference for buffed or debuffed colouring; the current value
        /// is the one displayed.
        /// </summary>
        private int InitialAttack;
        private int CurrentAttack;

        private int InitialHealth;
        /// <summary>
        /// MaxHealth moves with BuffHealth but not with damage or healing, which lets the colour
        /// tell a wounded card from a buffed one.
        /// </summary>
        private int MaxHealth;
        private int CurrentHealth;

        private int InitialSunCost;
        private int CurrentSunCost;
        /// <summary>
        /// When set, UpdateAttackUI will not show the attack element on its own; Reveal and any
        /// unlocked SetTextElementVisibility call clear it.
        /// </summary>
        private bool LockAttackUIVisibility;

        private CardFrameIconView CardFrameIconView;
        private CardFrameOnBoardSpriteView CardFrameOnBoardSpriteView;

        protected override void Awake()
        {
            base.Awake();

            Animator = GetComponent<Animator>();
            StateChangeListener = GetComponent<StateMachineBehaviourListener>();
            StateChangeListener.SetAnimator(Animator);
            
            InitializeIconView();
            InitializeOnBoardView();
        }

        private void InitializeIconView()
        {
            // A missing GameObject gives a null renderer, and the icon view then skips that stat.
            SpriteRenderer attackRenderer = AttackSprite != null ? AttackSprite.GetComponent<SpriteRenderer>() : null;
            SpriteRenderer healthRenderer = HealthSprite != null ? HealthSprite.GetComponent<SpriteRenderer>() : null;
            CardFrameIconView = new CardFrameIconView(attackRenderer, healthRenderer, TriggeredSprite, IconSprites);
        }

        private void InitializeOnBoardView()
        {
            var frontRenderer = ZombieBaseFrontSprite != null ? ZombieBaseFrontSprite.GetComponent<SpriteRenderer>() : null;
            var backRenderer = ZombieBaseBackSprite != null ? ZombieBaseBackSprite.GetComponent<SpriteRenderer>() : null;
            CardFrameOnBoardSpriteView = new CardFrameOnBoardSpriteView(OnBoardSprites, frontRenderer, backRenderer);
        }

        public Animator GetAnimator()
        {
            return Animator;
        }

        public void SetTrigger(AnimationParameter trigger)
        {
            Animator.SetTrigger(trigger.Id);
        }

        public StateMachineBehaviourListener GetStateChangeListener()
        {
            return StateChangeListener;
        }

        /// <summary>
        /// Resets both values, so earlier attack buffs are discarded and the colour returns to the
        /// base attack colour.
        /// </summary>
        public void SetInitialAttack(int attack)
        {
            this.InitialAttack = attack;
            this.CurrentAttack = attack;
            UpdateAttackUI(InitialAttack, CurrentAttack);
        }

        /// <summary>
        /// Resets initial, max and current together, discarding earlier damage and health buffs.
        /// </summary>
        public void SetInitialHealth(int health)
        {
            this.InitialHealth = health;
            this.MaxHealth = health;
            this.CurrentHealth = health;
            UpdateHealthUI(InitialHealth, MaxHealth, CurrentHealth);
        }

        private void UpdateAttackUI(int initialAttack, int currentAttack)
        {
            if (AttackUI)
            {
                // The attack element is shown the first time attack becomes non-zero, unless it
                // was hidden with the lock set. A zero attack never shows it, but it also does not
                // hide an element that is already visible.
                if (!IsAttackVisible && (currentAttack != 0) && !LockAttackUIVisibility)
                {
                    ShowAttack();
                }

                AttackUI.text = "" + CurrentAttack;
                AttackUI.color = PickAttackColor(initialAttack, currentAttack);
            }
        }

        public void HideAttack()
        {
            if (AttackUI)
            {
                Transform attackUIParent = AttackUI.gameObject.transform.parent;
                if (attackUIParent)
                {
                    attackUIParent.gameObject.SetActive(false);
                }
            }
        }

        public void ShowAttack()
        {
            if (AttackUI)
            {
                Transform attackUIParent = AttackUI.gameObject.transform.parent;
                if (attackUIParent)
                {
                    attackUIParent.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Reads activeSelf of the text's parent, which is the object that HideAttack, ShowAttack
        /// and SetTextElementVisibility toggle.
        /// </summary>
        public bool IsAttackVisible
        {
            get { return AttackUI.transform.parent.gameObject.activeSelf; }
        }

        /// <summary>
        /// Example: with initial 3, a current attack of 5 gives AttackColorBuffed and 1 gives
        /// AttackColorDebuffed.
        /// </summary>
        private Color PickAttackColor(int initialAttack, int currentAttack)
        {
            if (currentAttack == initialAttack)
            {
                return ColorScheme.AttackColor;
            }

            return currentAttack > initialAttack ? ColorScheme.AttackColorBuffed : ColorScheme.AttackColorDebuffed;
        }

        private void UpdateHealthUI(int initialHealth, int maxHealth, int currentHealth)
        {
            if (HealthUI)
            {
                HealthUI.text = "" + currentHealth;
                HealthUI.color = PickHealthColor(initialHealth, maxHealth, currentHealth);
            }
        }

        /// <summary>
        /// Current below max always gives HealthColorLessThanMax; only at full health is max
        /// compared with initial. Example: initial 4, max 6, current 6 gives buffed; initial 4, max
        /// 4, current 3 gives less-than-max; initial 4, max 2, current 2 gives debuffed.
        /// </summary>
        private Color PickHealthColor(int initialHealth, int maxHealth, int currentHealth)
        {
            if (currentHealth == maxHealth)
            {
                if (currentHealth == initialHealth)
                {
                    return ColorScheme.HealthColor;
                }

                return currentHealth < initialHealth ? ColorScheme.HealthColorDebuffed : ColorScheme.HealthColorBuffed;
            }

            return ColorScheme.HealthColorLessThanMax;
        }

        public void SetSunCost(int sunCost)
        {
            InitialSunCost = sunCost;
            CurrentSunCost = sunCost;
            UpdateSunCostUI(InitialSunCost, CurrentSunCost);
        }

        private void UpdateSunCostUI(int initialSunCost, int currentSunCost)
        {
            if (SunCostUI)
            {
                SunCostUI.text = "" + currentSunCost;
                SunCostUI.color = PickSunCostColor(initialSunCost, currentSunCost);
            }
        }

        /// <summary>
        /// A lower cost counts as buffed: with initial 5, current 3 gives SunCostColorBuffed and
        /// current 6 gives SunCostColorDebuffed.
        /// </summary>
        private Color PickSunCostColor(int initialSunCost, int currentSunCost)
        {
            if (currentSunCost == initialSunCost)
            {
                return ColorScheme.SunCostColor;
            }

            return currentSunCost < initialSunCost ? ColorScheme.SunCostColorBuffed : ColorScheme.SunCostColorDebuffed;
        }

        public void Die()
        {
            SetTrigger(AnimatorParameters.DieTrigger);
        }

        /// <summary>
        /// The lock is set before toggling, so hiding with lockVisibility true keeps later attack
        /// updates from showing attack again. Any call made without the flag clears the lock.
        /// </summary>
        public void SetTextElementVisibility(bool visible, bool lockVisibility = false)
        {
            LockAttackUIVisibility = lockVisibility;

            if (SunCostUI) { SunCostUI.transform.parent.gameObject.SetActive(visible); }
            if (HealthUI) { HealthUI.transform.parent.gameObject.SetActive(visible); }
            if (AttackUI) { AttackUI.transform.parent.gameObject.SetActive(visible); }
        }

        public void HealDamage(int healAmount)
        {
            // Healing is capped at MaxHealth: current 3, max 5, heal 4 gives 5.
            CurrentHealth = Mathf.Min(CurrentHealth + healAmount, MaxHealth);
            Animator.SetTrigger(AnimatorParameters.HealedTrigger.Id);
            UpdateHealthUI(InitialHealth, MaxHealth, CurrentHealth);
        }

        public void SetHealth(int knownHealth)
        {
            // Re-renders only when the value differs; a negative value is stored and shown as 0.
            if (CurrentHealth != knownHealth)
            {
                CurrentHealth = Mathf.Max(knownHealth, 0);
                UpdateHealthUI(InitialHealth, MaxHealth, CurrentHealth);
            }
        }

        public void SetColor(CardColor cardColor)
        {
            Color color = ColorScheme.GetVisualColorForCardColor(cardColor);
            ColorizedBackground.color = color;
        }

        /// <summary>
        /// Re-applies the stored initial values, which brings current attack, max health, current
        /// health and current cost back to them.
        /// </summary>
        public void ResetState()
        {
            SetInitialAttack(InitialAttack);
            SetInitialHealth(InitialHealth);
            SetSunCost(InitialSunCost);
        }

        public void TakeDamage(int damage)
        {
            // Health floors at 0; Emit then releases one particle per damage point, so 3 damage
            // emits 3 particles.
            CurrentHealth = Math.Max(CurrentHealth - damage, 0);
            Animator.SetTrigger(AnimatorParameters.DamagedTrigger.Id);
            UpdateHealthUI(InitialHealth, MaxHealth, CurrentHealth);
            HealthEmitter.Emit(damage);
        }

        public void BuffHealth(int healthDelta)
        {
            // The delta goes to both current and max, each floored at 0. Example: current 2, max
            // 4, delta -3 gives current 0 and max 1, which renders with the less-than-max colour.
            CurrentHealth = Math.Max(CurrentHealth + healthDelta, 0);
            MaxHealth = Math.Max(MaxHealth + healthDelta, 0);
            UpdateHealthUI(InitialHealth, MaxHealth, CurrentHealth);
        }

        public void BuffAttack(int attackDelta)
        {
            // Not clamped, so attack can drop below zero and is displayed as such.
            CurrentAttack += attackDelta;
            UpdateAttackUI(InitialAttack, CurrentAttack);
        }

        public void ModifySunCost(int sunCostDelta)
        {
            CurrentSunCost += sunCostDelta;
            UpdateSunCostUI(InitialSunCost, CurrentSunCost);
        }

        public void HandlePlayedToBoard()
        {
            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }

        public void Hide()
        {
            Animator.SetTrigger(AnimatorParameters.HiddenTrigger.Id);
        }

        public void ShowInHand()
        {
            Animator.SetTrigger(AnimatorParameters.InHandTrigger.Id);
        }

        /// <summary>
        /// Hides the triggered marker without changing its stored state, so the
        /// RefreshTriggeredIcon call in Reveal brings it back if it is still active.
        /// </summary>
        public void ShowFacedown()
        {
            Animator.SetTrigger(AnimatorParameters.FacedownTrigger.Id);
            CardFrameIconView.SetTriggeredIconVisible(false);
        }

        public void ShowForInspection()
        {
            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
            // Hides all three text elements without the lock, so a later non-zero attack update
            // can show attack again.
            SetTextElementVisibility(false);
        }

        /// <summary>
        /// Restores health and, when attack is non-zero, the attack element, and clears the lock;
        /// the sun cost element is left as it was.
        /// </summary>
        public void Reveal()
        {
            Animator.SetTrigger(AnimatorParameters.RevealTrigger.Id);

            if (HealthUI) { HealthUI.transform.parent.gameObject.SetActive(true); }
            if (AttackUI)
            {
                LockAttackUIVisibility = false;
                if (CurrentAttack != 0) { AttackUI.transform.parent.gameObject.SetActive(true); }
            }
            RefreshTriggeredIcon();
        }

        public void CardReveal()
        {
            Animator.SetTrigger(AnimatorParameters.CardRevealTrigger.Id);
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        /// <summary>
        /// Always reports no overlap, whatever the point.
        /// </summary>
        public bool Overlaps(Vector2 point)
        {
            return false;
        }

        public void SetTriggeredIconActive(bool isActive)
        {
            CardFrameIconView.SetTriggeredIconActive(isActive);
        }

        public void RefreshTriggeredIcon()
        {
            CardFrameIconView.RefreshTriggeredIcon();
        }

        public void AddAttackSprite(SpecialAbilityType attackType)
        {
            CardFrameIconView.AddAttackSprite(attackType);
        }

        public void RemoveAttackSprite(SpecialAbilityType attackType)
        {
            CardFrameIconView.RemoveAttackSprite(attackType);
        }

        public void AddHealthSprite(SpecialAbilityType healthType)
        {
            CardFrameIconView.AddHealthSprite(healthType);
        }

        public void RemoveHealthSprite(SpecialAbilityType healthType)
        {
            CardFrameIconView.RemoveHealthSprite(healthType);
        }

        public void SetGroundSprite(LaneType laneType)
        {
            CardFrameOnBoardSpriteView.SetGroundSprite(laneType);
        }

        /// <summary>
        /// Each renderer is optional; the front sprite depends on the full data, and the background
        /// only on whether the card is a fighter.
        /// </summary>
        public void SetFrameSprites(CardFrameSpriteData data)
        {
            if (FrameFrontSprite != null)
            {
                FrameFrontSprite.sprite = FrameSprites.GetFrameFrontSprite(data);
            }

            if (ColorizedBackground != null)
            {
                ColorizedBackground.sprite = FrameSprites.GetFrameBackgroundSprite(data.IsFighter);
            }
        }

        /// <summary>
        /// Attack and health become new initial values, and the icons are rebuilt from the state's
        /// abilities; sun cost is not touched.
        /// </summary>
        public void SetDataFromState(EntityState state)
        {
            SetInitialAttack(state.Attack);
            SetInitialHealth(state.Health);
            SetSpecialAbilitySprites(state);
        }

        private void SetSpecialAbilitySprites(EntityState state)
        {
            // Clearing first makes the icons match exactly the state's ability list, dropping any
            // left from an earlier state.
            CardFrameIconView.ClearAllEnabledAttackSprites();
            CardFrameIconView.ClearAllEnabledHealthSprites();
            int abilitiesCount = state.Abilities.Count;
            for (int i = 0; i < abilitiesCount; i++)
            {
                CardFrameIconView.AddSpecialAbilitySprite(state.Abilities[i]);
            }
        }
    }
}
