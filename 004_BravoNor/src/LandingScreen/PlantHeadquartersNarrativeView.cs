/*
 * Dispatches ShowPlantHeadQuartersSignal whenever its public narrative-animation completion method
 * is called; it holds the Animator only as a serialized field.
 */
using JetBrains.Annotations;
using BravoNor.Common;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.LandingScreen
{
    public class PlantHeadquartersNarrativeView : View
    {
        [Inject]
        public ShowPlantHeadQuartersSignal ShowPlantHeadQuartersSignal { private get; set; }

        [UsedImplicitly] public Animator Animator;

        public void OnPlantHeadquartersNarrativeAnimationComplete()
        {
            ShowPlantHeadQuartersSignal.Dispatch();
        }
    }
}
