/*
 * Fills a toast's Message and ImageName in place from its Id. It passes both fields as out
 * arguments to FeatureUnlockUtils, which overwrites them.
 */
using BravoNor.Application;
using BravoNor.Game;
using BravoNor.Utilities;

namespace BravoNor.Quests
{
    public class FeatureUnlockToastArgumentSetter : ToastArgumentSetter
    {
        [Inject]
        public FeatureUnlockUtils FeatureUnlockUtils { private get; set; }

        public void Set(ToastArguments args)
        {
            FeatureUnlockUtils.GetToastMessageAndImage(args.Id, out args.Message, out args.ImageName);
        }
    }
}
