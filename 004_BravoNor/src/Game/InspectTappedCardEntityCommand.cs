/*
 * Responds to a tapped entity. If the entity can be inspected, it builds an inspection config
 * covering the entity and its neighbors, dispatches it to show the overlay, marks the gesture as
 * handled and plays the open-inspection sound.
 */
using BravoNor.Application;
using BravoNor.CardInspection;

namespace BravoNor.Game 
{
    public class InspectTappedCardEntityCommand : HeroesCommand
    {
        [Inject]
        public EntityGestureData EntityGestureData { private get; set; }

        [Inject]
        public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { private get; set; }

        [Inject]
        public GenericSoundSignal SoundSignal { private get; set; }

        [Inject]
        public CardInspectionUtilities CardInspectionModel { private get; set; }

        public override void Execute()
        {
            int entityId = EntityGestureData.TappedEntityId;
            if (CardInspectionModel.CanInspectEntity(entityId)) {
                var config = CardInspectionModel.GatherInspectionConfigForEntityAndNeighbors(entityId);
                ShowCardInspectionOverlaySignal.Dispatch(config);
                // Handled is set only on this path and stays unchanged when the entity cannot be
                // inspected.
                EntityGestureData.Handled = true;

                SoundSignal.Dispatch(GenericSoundData.GetInstance("UI_OpenInspectionView"));
            }
        }
    }
}
