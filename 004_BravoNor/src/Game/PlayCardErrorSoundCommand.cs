/*
 * Plays error sounds for a card that failed to play, chosen from the reasons held in
 * FailReasonModel. Each matching reason adds its own sound, and the general can't-play sound
 * always follows. For example, the reasons NotEnoughResources and IsNotALane together give three
 * dispatches.
 */
using UnityEngine;
using BravoNor.Core.Utilities;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Systems;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.Application;

namespace BravoNor.Game
{
    public class PlayCardErrorSoundCommand : HeroesCommand
    {
        [Inject] public int CardEntityId { private get; set; }
        [Inject] public FailReasonModel FailReasonModel { private get; set; }
        [Inject] public GenericSoundSignal SoundSignal { private get; set; }
        [Inject] public CardTypeUtils CardTypeUtils { private get; set; }

        public override void Execute()
        {
            var failureReasons = FailReasonModel.FailureReasons;

            // The missing-target sound plays only for burst cards; other cards with that reason
            // get just the general sound.
            if (failureReasons.Contains(ServiceFailure.HasNoTarget) && CardTypeUtils.IsBurstCard(CardEntityId))
            {
                SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Error_InvalidTarget"));
            }
            if (failureReasons.Contains(ServiceFailure.NotEnoughResources))
            {
                SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Error_NotEnoughResource"));
            }
            if (failureReasons.Contains(ServiceFailure.IsNotALane))
            {
                SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Error_BadLane"));
            }
            SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Error_CantPlay"));
        }
    }
}
