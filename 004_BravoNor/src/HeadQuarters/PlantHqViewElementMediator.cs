/*
 * Shows or hides the view's game object once, when the mediator registers, depending on whether
 * the zombie headquarters is unlocked.
 */
using BravoNor.Quests;
using strange.extensions.mediation.impl;

namespace BravoNor.HeadQuarters
{
    public class PlantHqViewElementMediator : Mediator
    {
        [Inject] public PlantHqViewElement View { private get; set; }
        [Inject] public FeatureUnlockUtils FeatureUnlockUtils { private get; set; }


        public override void OnRegister()
        {

            bool isZombieHqAvailable = FeatureUnlockUtils.IsZombieHqUnlocked();
            // A true flag means the object shows only once unlocked, and a false flag means it
            // shows only while still locked.
            bool shouldShow = isZombieHqAvailable ? View.IsVisibleWhenZombieHqAvailable : !View.IsVisibleWhenZombieHqAvailable;
            View.gameObject.SetActive(shouldShow);
        }
    }
}
