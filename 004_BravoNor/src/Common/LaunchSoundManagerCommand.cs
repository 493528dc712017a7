using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Common
{
    /// <summary>
    /// Creates the sound manager object that lives for the whole run: the sound bank manager and
    /// the sound manager on one object kept across scene loads, bound for every context as the
    /// sound manager.
    /// </summary>
    public class LaunchSoundManagerCommand : HeroesCommand
    {
        public const string SOUND_MANAGER_OBJECT_NAME = "SoundManager";

        public override void Execute()
        {
            // The sound manager outlives the scene: an app context started again binds the one there is.
            if (SoundManager.GetInstance() == null)
            {
                var soundManagerObject = new GameObject(SOUND_MANAGER_OBJECT_NAME);
                Object.DontDestroyOnLoad(soundManagerObject);
                soundManagerObject.AddComponent<SoundBankManager>();
                soundManagerObject.AddComponent<SoundManager>();
            }
            injectionBinder.Bind<SoundManagerInterface>().To(SoundManager.GetInstance()).CrossContext();
        }
    }
}
