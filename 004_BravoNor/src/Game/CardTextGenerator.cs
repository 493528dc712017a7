/*
 * Maps a card entity id to its asset id, then to its card data. The data's PrefabName is used as
 * the base for the CardTextConstants keys. The results are localization keys, not display text;
 * CardToolTipViewComponent passes them through LocalizationMapper.
 */
using BravoNor.Core.Utilities;
using strange.extensions.context.api;

namespace BravoNor.Game
{
    public class CardTextGenerator
    {
        [Inject]
        public CardGuidFinder CardGuidFinder { private get; set; }
        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        public CardTextGenerator()
        { }

        public virtual string GetName(int cardId)
        {
            // PrefabName, not the asset id itself, is the base of the key. So cards that share a
            // prefab name share their texts.
            string assetId = CardDataProvider.GetCardData(CardGuidFinder.GetAssetId(cardId)).PrefabName;
            return CardTextConstants.GetName(assetId);
        }

        public string GetShortDescription(int cardId)
        {
            string assetId = CardDataProvider.GetCardData(CardGuidFinder.GetAssetId(cardId)).PrefabName;
            return CardTextConstants.GetShortDescription(assetId);
        }

        public string GetLongDescription(int cardId)
        {
            string assetId = CardDataProvider.GetCardData(CardGuidFinder.GetAssetId(cardId)).PrefabName;
            return CardTextConstants.GetLongDescription(assetId);
        }

        public string GetTargetHint(int cardId)
        {
            string assetId = CardDataProvider.GetCardData(CardGuidFinder.GetAssetId(cardId)).PrefabName;
            return CardTextConstants.GetTargetHint(assetId);
        }
    }
}
