using BravoNor.Application;
using BravoNor.Swrve;

namespace BravoNor.Identity {
    /// <summary>
    /// On identity change, waits for the Swrve component to shut down, then loads the PleaseRestart
    /// scene.
    /// </summary>
    public class IdentityChangedCommand : HeroesCommand {
        [Inject]
        public IHeroesSwrveComponent HeroesSwrveComponent { private get; set; }
        public override void Execute() {
            Retain(); // Preserve this command instance throughout the pending delay.
            HeroesSwrveComponent.PrepareForIdentityChange(OnSwrveShutdown);
        }

        void OnSwrveShutdown() {
            UnityEngine.SceneManagement.SceneManager.LoadScene("PleaseRestart");
            // Released only after the callback, so the command stays alive if it never fires.
            Release(); // Release the command instance, allowing it to garbage collect.
        }
    }
}
