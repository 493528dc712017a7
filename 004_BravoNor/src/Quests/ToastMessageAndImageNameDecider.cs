/*
 * Chooses the setter that fills a toast's message and image name. It returns the feature-unlock
 * setter whatever the arguments.
 */
using BravoNor.Application;

namespace BravoNor.Quests
{
    public class ToastMessageAndImageNameDecider
    {
        [Inject]
        public FeatureUnlockToastArgumentSetter FeatureUnlockSetter { private get; set; }

        public ToastArgumentSetter Decide(ToastArguments args)
        {
            return FeatureUnlockSetter;
        }
    }
}
