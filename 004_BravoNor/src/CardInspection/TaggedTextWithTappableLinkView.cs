/*
 * Adds keyword tooltips to a tagged text view. After Init subscribes to its link and non-link
 * taps, tapping a link whose id names a KeywordAbility shows that keyword's description at the
 * link's canvas position. Tapping the same link again, or any non-link text, hides it. Configure
 * must run before any link tap, since it supplies the faction and the description provider, and it
 * also hides any tooltip instantly.
 */
namespace BravoNor.CardInspection
{
    using BravoNor.UI;
    using UnityEngine;
    using BravoNor.Engine;
    using BravoNor.Game;

    public class TaggedTextWithTappableLinkView : MonoBehaviour
    {
        public TaggedTextView TaggedTextView;
        public AbilityToolTipView AbilityToolTipView;

        private FactionType Faction;
        private KeywordAbilityInfoProvider KeywordAbilityInfoProvider;
        /// <summary>
        /// Index of the link whose tooltip is showing, or INVALID_LINK_INDEX when none is;
        /// IsShowingTooltip tests for zero or above.
        /// </summary>
        private int ShowingAbilityToolTip = INVALID_LINK_INDEX;
        private const int INVALID_LINK_INDEX = -1;

        public void Init()
        {
            TaggedTextView.OnLinkTapped.AddListener(HandleDescriptionLinkTapped);
            TaggedTextView.OnNonLinkTapped.AddListener(HandleDescriptionNonLinkTapped);
        }

        public void Configure(FactionType faction, KeywordAbilityInfoProvider keywordAbilityInfoProvider)
        {
            Faction = faction;
            KeywordAbilityInfoProvider = keywordAbilityInfoProvider;

            HideToolTip(true);
        }

        public bool IsShowingTooltip()
        {
            return ShowingAbilityToolTip >= 0;
        }

        public void ShowToolTipView(string labelText, Vector2 anchoredPosition)
        {
            if (HasToolTipView())
            {
                AbilityToolTipView.Label.text = labelText;
                AbilityToolTipView.Show();
                AbilityToolTipView.SetAnchoredPosition(anchoredPosition);
            }
        }

        public void HideToolTip(bool instant)
        {
            if (HasToolTipView())
            {
                AbilityToolTipView.Hide(instant);
                ShowingAbilityToolTip = INVALID_LINK_INDEX;
            }
        }

        private bool HasToolTipView()
        {
            return AbilityToolTipView != null;
        }

        private void ShowToolTip(int linkIndex, string text, Vector2 anchoredPosition)
        {
            if (HasToolTipView())
            {
                ShowToolTipView(text, anchoredPosition);
                ShowingAbilityToolTip = linkIndex;
            }
        }

        private void HandleDescriptionNonLinkTapped()
        {
            if (IsShowingTooltip())
            {
                HideToolTip(false);
            }
        }

        private void HandleDescriptionLinkTapped(int linkIndex, string link, string param, Vector2 linkCenterOnCanvas)
        {
            // A second tap on the same link toggles its tooltip off, while a tap on another link
            // replaces the tooltip.
            if (ShowingAbilityToolTip == linkIndex)
            {
                HideToolTip(false);
            }
            else
            {
                KeywordAbility ability = GetKeywordForLinkId(link);
                if (ability != KeywordAbility.None)
                {
                    int number;
                    // A missing or non-numeric param leaves number at 0, and that 0 is then
                    // formatted into the description.
                    int.TryParse(param, out number);

                    string text = KeywordAbilityInfoProvider.GetKeywordDescription(ability, Faction, number);
                    ShowToolTip(linkIndex, text, linkCenterOnCanvas);
                }
            }
        }

        private KeywordAbility GetKeywordForLinkId(string link)
        {
            const bool ignoreCase = true;
            try
            {
                // The match ignores case, so link id abc matches member Abc. Unknown ids fall back
                // to None, and no tooltip opens.
                return (KeywordAbility)System.Enum.Parse(typeof(KeywordAbility), link, ignoreCase);
            }
            catch (System.Exception)
            {
                // This mostly happens if data is misconfigured.
                return KeywordAbility.None;
            }
        }
    }
}
