/*
 * Opens the deck editor in its scripted tutorial mode for the given progress step. Execute loads
 * the step's script and stores it, along with a default deck name, on the shared
 * FtueDeckEditorDataProvider. It then dispatches a card screen config that names
 * DeckEditorFtueFromScriptController, points at that provider and hides the HUD buttons.
 */
using BravoNor.Application;
using BravoNor.Decks;
using BravoNor.DeckEditor.Ftue;
using BravoNor.Progression;
using UnityEngine;

namespace BravoNor.DeckEditor
{
    public class ShowDeckEditorFtueSignal : strange.extensions.signal.impl.Signal<PlantFtueProgress> {}
    
    public class ShowDeckEditorFtueCommand : HeroesCommand
    {
        [Inject] public PlantFtueProgress PlantFtueProgress { private get; set; }
        [Inject] public ShowDeckEditorSignal ShowDeckEditorSignal { private get; set; }
        [Inject] public PlayerDeckProvider PlayerDeckProvider { private get; set; }
        [Inject] public FtueDeckEditorDataProvider FtueDeckEditorDataProvider { private get; set; }
        [Inject] public ResourceLoader ResourceLoader { private get; set; }
        
        public override void Execute()
        {
            // Script must be set first, because the deck name and the config both read
            // Script.HeroId.
            FtueDeckEditorDataProvider.Script = GetScriptForProgression(PlantFtueProgress);
            // The default name is requested with an index of 1 for the script's hero.
            FtueDeckEditorDataProvider.DeckName = PlayerDeckProvider.GetDefaultDeckName(
                FtueDeckEditorDataProvider.Script.HeroId, 1);
            
            var config = new CardScreenConfig
            {
                HeroId = FtueDeckEditorDataProvider.Script.HeroId,
                DeckEditorControllerType = typeof(DeckEditorFtueFromScriptController),
                DeckEditorDataProvider = FtueDeckEditorDataProvider,
                HideHudButtons = true
            };
            this.ShowDeckEditorSignal.Dispatch(config, false);
        }

        private DeckEditorFtueScript GetScriptForProgression(PlantFtueProgress progress)
        {
            var path = string.Empty;
            // Each of the three tutorial steps maps to its own script resource; the provider keeps
            // the result of the loaded asset's GetInstance.
            switch (progress)
            {
                case PlantFtueProgress.InDeckbuilderTutorial1:
                    path = "DeckEditor/DeckEditorFtue1Script";
                    break;
                case PlantFtueProgress.InDeckbuilderTutorial2:
                    path = "DeckEditor/DeckEditorFtue2Script";
                    break;
                case PlantFtueProgress.InDeckbuilderTutorial3:
                    path = "DeckEditor/DeckEditorFtue3Script";
                    break;
            }

            return ResourceLoader.LoadResource<DeckEditorFtueScript>(path).GetInstance();
        }
    }
}
