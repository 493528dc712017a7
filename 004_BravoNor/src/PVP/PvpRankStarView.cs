/*
 * Shows a rank number and a star sprite for rank badges. Once HideRank deactivates the text
 * object, SetCount still updates the text but does not make it visible again.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.PVP
{
    public class PvpRankStarView : MonoBehaviour
    {
        public TextMeshProUGUI RankText;
        public Image Star;

        public void SetCount(int rank)
        {
            RankText.text = rank.ToString();
        }

        public void SetStar(Sprite star)
        {
            Star.sprite = star;
        }
        
        public void HideRank()
        {
            RankText.gameObject.SetActive(false);
        }
    }
}
