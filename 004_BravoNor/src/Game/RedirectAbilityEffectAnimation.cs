/*
 * Timeline animation for a redirect ability, built by RedirectAbilityStartRecordProcessor with a
 * source card, an ability group and one damage command per redirected self-damage record. On start
 * it picks the animator trigger and state from the ability group, then runs the base start. The
 * damage commands it adds skip the avatar animation and show no particle effect.
 */
using System;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class RedirectAbilityEffectAnimation : TimelineCommandEffectAnimation
    {
        [Inject] public CardTextGenerator CardTextGenerator { private get; set; }
        [Inject] public LocalizationMapper LocalizationMapper { private get; set; }

        public int AbilityGroupId;
        public Type RedirectTriggerType;

        protected override RecordDataProvider GetRecordDataProvider()
        {
            // Records are read through the shared FullDamageRecordDataProvider instance.
            return FullDamageRecordDataProvider.GetInstance();
        }

        protected override void OnStarted()
        {
            ApplyCorrectAbilityAnimationState();
            base.OnStarted();
        }

        public void CreateAndAddRedirectDamageToSelfAnimationEvent(DamageRecord record)
        {
            // The as-cast gives null when the created command is not a DamageEventAction, and in
            // that case the command is left unchanged.
            var damageEvent = CreateAndAddCommandForRecord(record) as DamageEventAction;
            if (damageEvent != null)
            {
                damageEvent.SkipAvatarAnimation = true;
                damageEvent.ShowParticleEffect = false;
            }
        }

        private void ApplyCorrectAbilityAnimationState()
        {
            // Group 0 selects the ability-one trigger and state, and group 1 selects the
            // ability-two ones; any other value leaves AnimParam and State as they were.
            if (AbilityGroupId == 0)
            {
                AnimParam = AnimatorParameters.AbilityOneTrigger;
                State = AnimatorStates.AbilityOneState;
            }
            else if (AbilityGroupId == 1)
            {
                AnimParam = AnimatorParameters.AbilityTwoTrigger;
                State = AnimatorStates.AbilityTwoState;
            }
        }

        private bool IsRedirectingDamageToSelf()
        {
            var isRedirectingDamageToSelf = RedirectTriggerType == typeof(DamageEffectRedirector);
            return isRedirectingDamageToSelf;
        }

        public override string Print()
        {
            // Builds a multi-line debug string: the type name, then the translated card name,
            // animator parameter, state and timeline completion flag.
            string szCardName = CardTextGenerator.GetName(SourceCardId);
            string szTranslatedName = LocalizationMapper.TranslateString(szCardName);
            string szRetVal = GetType().Name + "\n";
            szRetVal += "Card Name: " + szTranslatedName + "\n";
            szRetVal += "Anim Param: " + AnimParam + "\n";
            szRetVal += "State: " + State + "\n";
            szRetVal += "IsTimelineComplete: " + IsCardTimelineComplete + "\n";
            return szRetVal;
        }
    }
}
